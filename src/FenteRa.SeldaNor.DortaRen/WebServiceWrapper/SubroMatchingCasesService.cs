/*
 * Looks up the subrogation cases that match one claim number and turns each returned demand
 * summary into a numbered SubroCase. The request carries credentials plus application metadata
 * describing the client. Server security and data errors are raised as exceptions for
 * WebServiceBase.CallWebService to report, and any other exception from the call also propagates
 * there.
 */
using FenteRa.SeldaNor.DortaRen.SeldaNorWebService_v005;
using FenteRa.SeldaNor.DortaRen.ApplicationUtil;
using FenteRa.SeldaNor.DortaRen.Domain;
using FenteRa.SeldaNor.DortaRen.Exception;
using FenteRa.SeldaNor.DortaRen.OpenKit;
using FenteRa.SeldaNor.DortaRen.Transformer;
using Dynatrace.OpenKit.API;
using System;
using System.Collections.Generic;
using System.Security.Principal;

namespace FenteRa.SeldaNor.DortaRen.WebServiceWrapper
{
    public class SubroMatchingCasesService : WebServiceBase<List<SubroCase>>
    {
        private readonly string claim;
        private readonly AFUserSettings prevSavedCaseInfo;

        public SubroMatchingCasesService(string user, System.Security.SecureString passw, string cocode, string claim, AFUserSettings userSettings)
            : base(user, passw, cocode)
        {
            // A null claim is sent, and passed to the transformers, as an empty string.
            this.claim = claim ?? string.Empty;
            prevSavedCaseInfo = userSettings;
        }

        protected override string ErrorContent { get { return "An error occurred while accessing the server for Subro matching cases.\n\n"; } }

        protected override List<SubroCase> Invoke(IWebRequestTracer webRequestTracer)
        {
            // This placeholder result is replaced by the service's answer below.
            var sResult = new SubroCaseLookupResult();
            sResult.demandSummaryList = new DemandSummaryView[] { };

            var clientService = new EvidenceTransmitWS_005Client();
                

            var authNode = new Authentication();
            authNode.loginId = UserId;
            authNode.password = Password;
            authNode.cocode = Cocode;

            // add the custom behavior to the endpoint
            CustomOpenKitBehavior openKitCustBehvr = new CustomOpenKitBehavior(webRequestTracer.Tag);
            clientService.Endpoint.EndpointBehaviors.Add(openKitCustBehvr);

            // Fields not used by a case lookup are sent as N/A. The domain is the two enum names
            // joined by a hyphen, so SUBROGATION and LEGACY give SUBROGATION-LEGACY. The machine
            // and Windows user names come from the running process.
            ApplicationMetadata appMetaData = new ApplicationMetadata()
            {
                partyNumber = "N/A",
                docketNumber = "N/A",
                guid = "N/A",
                externalFilerPayloadLocation = "N/A",
                softwareVersion = AFConvertUtil.MainAppVersionToString(),
                claimNumber = claim,
                applicationDomain = ApplicationDomain.SUBROGATION.ToString() + "-" + ApplicationSubDomain.LEGACY.ToString(),
                computerName = Environment.MachineName,
                userName = WindowsIdentity.GetCurrent().Name,
                applicationType = ApplicationType.UNKNOWN.ToString()
            };

            sResult = clientService.subroCaseLookup(authNode, appMetaData);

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

            // A missing list is treated as empty, so the method returns an empty list rather than
            // failing in the loop.
            if (sResult.demandSummaryList == null)
            {
                sResult.demandSummaryList = new DemandSummaryView[] { };
            }

            // Ids start at 1 and follow server order: three summaries become cases 1, 2 and 3.
            var i = 1;
            var subroCaseList = new List<SubroCase>();
            foreach (var caseView in sResult.demandSummaryList)
            {
                var subroCase = new SubroCase() { Id = i++ };
                var transformer = new SubroCaseTransformer(subroCase, prevSavedCaseInfo, claim);
                // The transformer receives the case with its Id already set, plus the saved user
                // settings and the claim; the object Transform returns is what goes in the list.
                subroCase = transformer.Transform(caseView);

                subroCaseList.Add(subroCase);
            }

            return subroCaseList;
        }
    }
}
