/*
 * Sends the pending upload status of a set of declared evidence items for one docket to the
 * evidence web service and returns the integer the service answers. Unlike the lookup services,
 * Invoke checks no error code, so the result goes back to CallWebService unchanged and only thrown
 * exceptions become errors there.
 */
using FenteRa.SeldaNor.DortaRen.SeldaNorWebService_v005;
using FenteRa.SeldaNor.DortaRen.Domain;
using FenteRa.SeldaNor.DortaRen.Exception;
using FenteRa.SeldaNor.DortaRen.OpenKit;
using FenteRa.SeldaNor.DortaRen.Transformer;
using Dynatrace.OpenKit.API;
using System.Collections.Generic;
using EvidenceItem = FenteRa.SeldaNor.DortaRen.SeldaNorWebService_v005.EvidenceItem;

namespace FenteRa.SeldaNor.DortaRen.WebServiceWrapper
{
    public class EvidenceUploadPendingService : WebServiceBase<int>
    {

        private readonly List<DeclaredEvidenceItem> evidenceItems;
        private readonly string docketNum;

        public EvidenceUploadPendingService(string user, System.Security.SecureString passw, string cocode, string docketNum, List<DeclaredEvidenceItem> evidItems)
            : base(user, passw, cocode)
        {
            // A null item list is treated as empty, so an empty array is sent; the docket number
            // is stored as given.
            evidenceItems = evidItems ?? new List<DeclaredEvidenceItem>();
            this.docketNum = docketNum;
        }

        /// <summary>
        /// Failure messages built by the base class start with just a line break before the
        /// standard text.
        /// </summary>
        protected override string ErrorContent { get { return "\n"; } }

            
        protected override int Invoke(IWebRequestTracer webRequestTracer)
        {
            var clientService = new EvidenceTransmitWS_005Client();
                

            var authNode = new Authentication();
            authNode.loginId = UserId;
            authNode.password = Password;
            authNode.cocode = Cocode;

            // add the custom behavior to the endpoint
            CustomOpenKitBehavior openKitCustBehvr = new CustomOpenKitBehavior(webRequestTracer.Tag);
            clientService.Endpoint.EndpointBehaviors.Add(openKitCustBehvr);

            var evItems = new EvidenceItem[evidenceItems.Count];
            var i = 0;
            // One transformer, built without settings, converts every item, and the array keeps
            // the list's order.
            var evidTransfomer = new EvidenceTransformer();
            foreach (var evItem in evidenceItems)
            {
                evItems[i++] = evidTransfomer.Transform(evItem);
            }

            int result = clientService.arbUpdateEvidencePendingStatus(authNode, docketNum, evItems);

            webRequestTracer.SetBytesSent(openKitCustBehvr.Inspector.LastRequestSize);
            webRequestTracer.SetBytesReceived(openKitCustBehvr.Inspector.LastResponseSize);

            return result;
        }
    }
}
