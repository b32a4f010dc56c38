/*
 * Downloads the application settings from the web service and packs them into a new
 * AFSettingsManager. No document is involved, so the request's document fields carry "N/A", and it
 * only identifies the software version, machine and user. After the same error-code checks and
 * tracer size reporting as the transmit services, three transformers convert the document-type,
 * file-type and max-size lists. The remaining scalar values are then copied across.
 */
using System;
using System.Security;
using System.Security.Principal;
using FenteRa.SeldaNor.DortaRen.SeldaNorWebService_v005;
using FenteRa.SeldaNor.DortaRen.Exception;
using FenteRa.SeldaNor.DortaRen.OpenKit;
using FenteRa.SeldaNor.DortaRen.Transformer;

// ReSharper disable BitwiseOperatorOnEnumWithoutFlags

namespace FenteRa.SeldaNor.DortaRen.WebServiceWrapper
{
    public class SettingsService : WebServiceBase<AFSettingsManager>
    {
        public SettingsService(string user, SecureString passw, string cocode) : base(user, passw, cocode)
        { }

        protected override string ErrorContent
        {
            get
            {
                return "An error occurred while attempting download of AF settings.\n\n";
            }
        }

        protected override AFSettingsManager Invoke(Dynatrace.OpenKit.API.IWebRequestTracer webRequestTracer)
        {
            EvidenceTransmitWS_005Client transmitClient = new EvidenceTransmitWS_005Client();
            Authentication user = new Authentication();
            user.loginId = UserId;
            user.password = Password;
            user.cocode = Cocode;

            var openKitBehavior = new CustomOpenKitBehavior(webRequestTracer.Tag);
            transmitClient.Endpoint.Behaviors.Add(openKitBehavior);

            ApplicationMetadata appMetaData = new ApplicationMetadata();
            // Chained assignment evaluates from right to left, so all five fields receive the same
            // "N/A" string.
            appMetaData.partyNumber
                = appMetaData.externalFilerPayloadLocation
                = appMetaData.docketNumber
                = appMetaData.claimNumber
                = appMetaData.guid
                = "N/A";
            // Unlike the transmit requests, the version comes from the running application rather
            // than from a document.
            appMetaData.softwareVersion = AFConvertUtil.MainAppVersionToString();
            appMetaData.computerName = Environment.MachineName;
            appMetaData.userName = WindowsIdentity.GetCurrent().Name;

            AFSettingsResult webRsp = transmitClient.settingsLookup(user, appMetaData);
            if (webRsp.errorCode == ErrorCodeType.SECURITYERROR)
            {
                throw new LoginException(webRsp.errorMessage);
            }
            if (webRsp.errorCode == ErrorCodeType.DATAERROR)
            {
                throw new ServerDataException(webRsp.errorMessage);
            }

            webRequestTracer.SetBytesSent(openKitBehavior.Inspector.LastRequestSize);
            webRequestTracer.SetBytesReceived(openKitBehavior.Inspector.LastResponseSize);

            var settingsMgr = new AFSettingsManager();
            var transformer = new DocumentTypeTransformer();
            // The manager is filled completely before it is returned, so a reply that fails a
            // check never yields a partly built manager.
            settingsMgr.DocumentTypes = transformer.Transform(webRsp.documentTypes);

            var fileTypeTransformer = new FileTypeTransformer();
            settingsMgr.ValidEvidenceFileTypes = fileTypeTransformer.Transform(webRsp.fileTypes);

            var maxSizeTypeTransformer = new MaxSizeTypeTransformer();
            settingsMgr.MaxSizeTypes = maxSizeTypeTransformer.Transform(webRsp.maxSizeTypes);

            settingsMgr.MaxEvidenceFileSize = webRsp.maxDocumentSize;
            settingsMgr.WebDAVUrl = webRsp.webDavUrl;
            settingsMgr.TrsCreateCaseUrl = webRsp.trsCreateCaseUrl;
            settingsMgr.DynatraceApplicationId = webRsp.dynatraceAppId;
            settingsMgr.DynatraceBeaconUrl = webRsp.dynatraceBeaconUrl;
            // The Specified flag shows whether the reply held a timeout at all. When it is false
            // the numeric field is ignored, so a reply without a timeout gives null rather than 0.
            settingsMgr.DynatraceBeaconTimeout = webRsp.dynatraceBeaconTimeoutSpecified ? webRsp.dynatraceBeaconTimeout : (int?)null;
            return settingsMgr;
        }
    }
}
