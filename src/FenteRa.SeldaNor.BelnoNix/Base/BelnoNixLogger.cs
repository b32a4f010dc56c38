/*
 * Static pass-through that sends informational and warning messages to one SanitizerLogger created
 * for this class's type.
 */
using FenteRa.SeldaNor.DortaRen;

namespace FenteRa.SeldaNor.Base
{
    public static class BelnoNixLogger
    {
        private static readonly SanitizerLogger log = SanitizerLogger.GetLogger(typeof(BelnoNixLogger));

        public static void WriteInformationLog(string message)
        {
            log.Info(message);
        }

        public static void WriteWarningLog(string message)
        {
            log.Warn(message);
        }
    }
}
