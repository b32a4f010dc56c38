/*
 * Sends one document's evidence items and metadata to the server's OLF transmit operation and
 * returns the server's count of evidence processed. The constructor reads the cocode from the
 * metadata object, so that object must not be null. Invoke builds the credentials, a traced
 * client, an array of transformed evidence items and an ApplicationMetadata record, then makes one
 * call. SECURITYERROR becomes LoginException and DATAERROR becomes ServerDataException. Byte sizes
 * go to the tracer only after both checks pass.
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
    public class OlfTransmitService : WebServiceBase<int>
    {
        private readonly AFDocumentMetaData docMetaData;
        public OlfTransmitService(string user, SecureString passw, AFDocumentMetaData docMetaData)
            : base(user, passw, docMetaData.Cocode)
        {
            this.docMetaData = docMetaData;
        }

        protected override string ErrorContent
        {
            get
            {
                return "An error occurred while accessing the server for OLF transmit evidence.\n\n";
            }
        }

        protected override int Invoke(Dynatrace.OpenKit.API.IWebRequestTracer webRequestTracer)
        {
            EvidenceTransmitWS_005Client transmitClient = new EvidenceTransmitWS_005Client();
            Authentication user = new Authentication();
            user.loginId = UserId;
            user.password = Password;
            user.cocode = Cocode;

            var openKitBehavior = new CustomOpenKitBehavior(webRequestTracer.Tag);
            transmitClient.Endpoint.Behaviors.Add(openKitBehavior);

            EvidenceTransformer transformer = new EvidenceTransformer();
            // The array is sized from Count and filled in enumeration order, so the k-th item of
            // the collection lands at index k.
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
            // A nullable flag that is unset is sent as false, and the same holds for
            // viewableByOtherParties.
            appMetaData.unableToObtainAssociatedCases = docMetaData.UnableToObtainAssociatedCases ?? false;
            appMetaData.viewableByOtherParties = docMetaData.ViewableByOtherParties ?? false;
            appMetaData.softwareVersion = docMetaData.SoftwareVersion;
            appMetaData.docketNumber = docMetaData.DocketNumber;
            appMetaData.partyNumber = docMetaData.PartyNumber;
            appMetaData.claimNumber = docMetaData.ClaimNumber;
            // The two values are joined with a hyphen: if AppDomain prints as A and AppSubDomain
            // as B, the server receives A-B.
            appMetaData.applicationDomain = docMetaData.AppDomain.ToString() + "-" + docMetaData.AppSubDomain.ToString();
            appMetaData.applicationType = docMetaData.ApplicationType.ToString();
            // Machine name and user name come from the running process's environment and Windows
            // identity, not from the document metadata.
            appMetaData.computerName = Environment.MachineName;
            appMetaData.userName = WindowsIdentity.GetCurrent().Name;
            appMetaData.originalFilename = docMetaData.OriginalFilename;

            TransmitResult webRsp = transmitClient.olfTransmitEvidence(user, items, appMetaData);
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
            
            // This count comes from the reply and is not compared here with the number of items
            // sent.
            return webRsp.evidenceProcessed;
        }
    }
}
