/*
 * Sends one TRS evidence transmission built from the document metadata and returns how many items
 * the server reports as processed. Invoke sets the credentials from UserId, Password and Cocode
 * and converts every evidence item with EvidenceTransformer. It fills the application metadata
 * from the document plus this machine's name and the current Windows user. A SECURITYERROR or
 * DATAERROR reply becomes a LoginException or a ServerDataException. Any other reply records the
 * request and response sizes, which the OpenKit endpoint behavior measured, on the tracer and
 * returns evidenceProcessed.
 */
using System;
using System.Security;
using System.Security.Principal;
using FenteRa.SeldaNor.DortaRen.SeldaNorWebService_v005;
using FenteRa.SeldaNor.DortaRen.Exception;
using FenteRa.SeldaNor.DortaRen.Transformer;
using FenteRa.SeldaNor.DortaRen.OpenKit;

namespace FenteRa.SeldaNor.DortaRen.WebServiceWrapper
{
    /// <summary>
    /// Sends TRS evidence items for the TRS case and party ids of the document metadata and returns
    /// the count the server reports as processed.
    /// </summary>
    public class TrsTransmitService : WebServiceBase<int>
    {
        private readonly AFDocumentMetaData docMetaData;

        /// <summary>
        /// A null docMetaData fails with NullReferenceException while the base-call argument
        /// docMetaData.Cocode is evaluated, before the body runs.
        /// </summary>
        public TrsTransmitService(string user, SecureString passw, AFDocumentMetaData docMetaData)
            : base(user, passw, docMetaData.Cocode)
        {
            this.docMetaData = docMetaData;
        }

        protected override string ErrorContent
        {
            get
            {
                return "An error occurred while accessing the server for TRS transmit evidence.\n\n";
            }
        }

        protected override int Invoke(Dynatrace.OpenKit.API.IWebRequestTracer webRequestTracer)
        {
            EvidenceTransmitWS_005Client transmitClient = new EvidenceTransmitWS_005Client();
            Authentication user = new Authentication();
            user.loginId = UserId;
            user.password = Password;
            user.cocode = Cocode;

            // The behavior is added before the service call, so its Inspector sees that call; the
            // sizes read from it after the call come from this exchange.
            var openKitBehavior = new CustomOpenKitBehavior(webRequestTracer.Tag);
            transmitClient.Endpoint.Behaviors.Add(openKitBehavior);

            EvidenceTransformer transformer = new EvidenceTransformer();
            // The array has exactly EvidenceItems.Count slots and keeps the collection's
            // enumeration order; an empty collection sends an empty array.
            EvidenceItem[] items = new EvidenceItem[docMetaData.EvidenceItems.Count];

            int i = 0;
            foreach (EvidenceItemVO origItem in docMetaData.EvidenceItems)
            {
                items[i++] = transformer.Transform(origItem);
            }

            ApplicationMetadata appMetaData = new ApplicationMetadata();
            appMetaData.guid = docMetaData.Guid;
            appMetaData.linkToNextCase = docMetaData.LinkToNextCase;
            appMetaData.externalFilerPayloadLocation = docMetaData.ExternalFilePayloadLocation;
            // A flag left null in the metadata is sent as false.
            appMetaData.unableToObtainAssociatedCases = docMetaData.UnableToObtainAssociatedCases ?? false;
            appMetaData.viewableByOtherParties = docMetaData.ViewableByOtherParties ?? false;
            appMetaData.softwareVersion = docMetaData.SoftwareVersion;
            appMetaData.claimNumber = docMetaData.ClaimNumber;
            // For example, an AppDomain of A and an AppSubDomain of B are sent as "A-B".
            appMetaData.applicationDomain = docMetaData.AppDomain.ToString() + "-" + docMetaData.AppSubDomain.ToString();
            appMetaData.applicationType = docMetaData.ApplicationType.ToString();
            appMetaData.computerName = Environment.MachineName;
            appMetaData.userName = WindowsIdentity.GetCurrent().Name;
            appMetaData.originalFilename = docMetaData.OriginalFilename;

            // A missing PartyId or CasePartyId is sent as 0, not left out.
            TransmitResult webRsp = transmitClient.trsTransmitEvidence(user, docMetaData.TrsCaseId,
                docMetaData.PartyId ?? 0, docMetaData.CasePartyId ?? 0, items, appMetaData);
            // Only these two codes throw; every other code falls through to the byte counts and
            // the processed count.
            if (webRsp.errorCode == ErrorCodeType.SECURITYERROR)
            {
                throw new LoginException(webRsp.errorMessage);
            }
            if (webRsp.errorCode == ErrorCodeType.DATAERROR)
            {
                throw new ServerDataException(webRsp.errorMessage);
            }

            // These are reached only when no error code was thrown above, so a failed call leaves
            // the tracer without byte counts.
            webRequestTracer.SetBytesSent(openKitBehavior.Inspector.LastRequestSize);
            webRequestTracer.SetBytesReceived(openKitBehavior.Inspector.LastResponseSize);

            return webRsp.evidenceProcessed;
        }
    }
}
