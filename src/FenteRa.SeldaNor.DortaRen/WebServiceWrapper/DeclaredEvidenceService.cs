/*
 * Fetches the declared evidence for one docket and party from the evidence web service and turns
 * it into a sorted list of domain items. It runs inside WebServiceBase.CallWebService, which calls
 * Invoke with a started tracer. The credentials come from the base class. Server error codes are
 * turned into exceptions that the base class maps to a ServiceResult.
 */
using FenteRa.SeldaNor.DortaRen.SeldaNorWebService_v005;
using FenteRa.SeldaNor.DortaRen.ApplicationUtil;
using FenteRa.SeldaNor.DortaRen.Domain;
using FenteRa.SeldaNor.DortaRen.Exception;
using FenteRa.SeldaNor.DortaRen.OpenKit;
using FenteRa.SeldaNor.DortaRen.Transformer;
using Dynatrace.OpenKit.API;
using System.Collections.Generic;
using System.Linq;

namespace FenteRa.SeldaNor.DortaRen.WebServiceWrapper
{
    public class DeclaredEvidenceService : WebServiceBase<List<DeclaredEvidenceItem>>
    {
        private readonly string docketNum;
        private readonly string partyNum;
        private readonly AFSettingsManager settingsMgr;

        public DeclaredEvidenceService(string user, System.Security.SecureString passw, string cocode, string docketNum, string partyNum, AFSettingsManager settingsMgr)
            : base(user, passw, cocode)
        {
            // Null docket or party numbers are sent as empty strings rather than null.
            this.docketNum = docketNum ?? string.Empty;
            this.partyNum = partyNum ?? string.Empty;
            this.settingsMgr = settingsMgr;
        }

        protected override string ErrorContent { get { return "An error occurred while accessing the server for declared evidence.\n\n"; } }

        protected override List<DeclaredEvidenceItem> Invoke(IWebRequestTracer webRequestTracer)
        {
            var clientService = new EvidenceTransmitWS_005Client();
                

            var authNode = new Authentication();
            authNode.loginId = UserId;
            authNode.password = Password;
            authNode.cocode = Cocode;

            // add the custom behavior to the endpoint
            CustomOpenKitBehavior openKitCustBehvr = new CustomOpenKitBehavior(webRequestTracer.Tag);
            clientService.Endpoint.EndpointBehaviors.Add(openKitCustBehvr);

            // The lookup goes through the endpoint behavior added above, whose inspector records
            // the request and response sizes read below.
            var sResult = clientService.arbEvidenceLookup(authNode, docketNum, partyNum);

            // Both error checks throw before the byte counts are set, so a call the server rejects
            // reports no sizes to the tracer.
            if (sResult.errorCode == ErrorCodeType.SECURITYERROR)
            {
                throw new LoginException(sResult.errorMessage);
            }

            if (sResult.errorCode == ErrorCodeType.DATAERROR)
            {
                throw new FenteRa.SeldaNor.DortaRen.Exception.ServerDataException(sResult.errorMessage);
            }

            webRequestTracer.SetBytesSent(openKitCustBehvr.Inspector.LastRequestSize);
            webRequestTracer.SetBytesReceived(openKitCustBehvr.Inspector.LastResponseSize);

            var result = sResult.evidenceItems;
            var evidList = new List<DeclaredEvidenceItem>();
            if (result != null && result.Length > 0)
            {
                var declEvidenceList = new List<DeclaredEvidenceItem>();
                foreach (var item in result)
                {
                    // A new transformer, given the settings manager, is built for every item.
                    var evidTransfomer = new EvidenceTransformer(settingsMgr);
                    var dec = evidTransfomer.Transform(item);
                    declEvidenceList.Add(dec);
                }
                // Sorted by received state first (No, In Progress, Yes, Unknown), then by document
                // description, so items in the same state group alphabetically.
                evidList = declEvidenceList.OrderBy(o => o.DocumentReceived).ThenBy(o => o.EvidenceType.DocumentDescription).ToList();
            }

            // Null or empty evidenceItems give an empty list, never null.
            return evidList;
        }
    }
}
