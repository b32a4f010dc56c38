/*
 * Fixed strings for the telemetry: the names of reported actions, the keys of reported values
 * about the user, the machine and files, and the names under which failures are reported.
 */
namespace FenteRa.SeldaNor.DortaRen.OpenKit
{
    /// <summary>
    /// Names of the actions, values and errors reported to the telemetry.
    /// </summary>
    public static class AfOpenKitConstants
    {
        /// <summary>
        /// Action names are readable labels with spaces, so changing one changes what the telemetry
        /// shows, not a code identifier.
        /// </summary>
        public const string ACTION_SETTINGS_LOOKUP = "Settings Lookup";
        public const string ACTION_SUBRO_CASE_LOOKUP = "Subro Case Lookup";
        public const string ACTION_ARB_UPDATE_EVIDENCE_PENDING_STATUS = "Arb Update Evidence Pending Status";
        public const string ACTION_TRANSMIT_LOGS = "Transmit Logs";
        public const string ACTION_MAKE_LOGS_DIRECTORY = "Make Logs Directory";
        public const string ACTION_TRANSMIT_LOG_FILE = "Transmit Log File";

        public const string COCODE = "Cocode";
        public const string USERNAME = "User Name";
        public const string COMPUTERNAME = "Computer Name";
        public const string AF_USERNAME = "AF User Name";
        public const string FILENAME = "File Name";
        public const string FILES_SENT = "Files Sent";

        /// <summary>
        /// Each error name spells the short type name of an exception, with Exception as the
        /// catch-all for any other kind.
        /// </summary>
        public const string ERROR_SOAP_HEADER_EXCEPTION = "SoapHeaderException";
        public const string ERROR_SOAP_EXCEPTION = "SoapException";
        public const string ERROR_WEB_EXCEPTION = "WebException";
        public const string ERROR_LOGIN_EXCEPTION = "LoginException";
        public const string ERROR_SERVER_DATA_EXCEPTION = "ServerDataException";
        public const string ERROR_FAULT_EXCEPTION = "FaultException";
        public const string ERROR_TIMEOUT_EXCEPTION = "TimeoutException";
        public const string ERROR_TRANSFORMATION_EXCEPTION = "TransformationException";
        public const string ERROR_GENERAL_EXCEPTION = "Exception";
    }
}
