/*
 * Looks up the arbitration cases that match one case reference on the evidence-transmit web
 * service and returns them as one flat list. Invoke signs in with the inherited credentials and
 * adds a tracing behavior to the client. It turns the two error codes into exceptions and reports
 * byte sizes to the tracer. It then runs the OLF summaries and the TRS party summaries through one
 * ArbCaseTransformer. CaseRefType and MemberType are filled from the reply as a side effect, so
 * they only hold server values after Invoke has run.
 */
using System;
using System.Collections.Generic;
using System.Security;
using FenteRa.SeldaNor.DortaRen.SeldaNorWebService_v005;
using FenteRa.SeldaNor.DortaRen.Domain;
using FenteRa.SeldaNor.DortaRen.Exception;
using FenteRa.SeldaNor.DortaRen.OpenKit;
using FenteRa.SeldaNor.DortaRen.Transformer;
using CaseReferenceType = FenteRa.SeldaNor.DortaRen.Domain.CaseReferenceType;
using MemberType = FenteRa.SeldaNor.DortaRen.Domain.MemberType;

namespace FenteRa.SeldaNor.DortaRen.WebServiceWrapper
{
    public class ArbMatchingCasesService : WebServiceBase<List<ArbitrationCase>>
    {
        private static readonly SanitizerLogger log = SanitizerLogger.GetLogger(typeof(ArbMatchingCasesService));
        private readonly AFSettingsManager settingsMgr;
        private readonly string caseRef;

        public CaseReferenceType CaseRefType { get; private set; }
        public MemberType MemberType { get; private set; }

        public ArbMatchingCasesService(string user, SecureString passw, string cocode, string caseRef, AFSettingsManager settingsMgr)
            : base(user, passw, cocode)
        {
            // A null reference is stored as an empty string, so neither the web call nor the
            // transformer receives null.
            this.caseRef = caseRef ?? string.Empty;
            CaseRefType = CaseReferenceType.CLAIMNUM; // default value until it is set (i.e. in Invoke())
            this.settingsMgr = settingsMgr;
        }

        protected override string ErrorContent
        {
            get
            {
                return "An error occurred while accessing the server for matching cases.\n\n";
            }
        }

        protected override List<ArbitrationCase> Invoke(Dynatrace.OpenKit.API.IWebRequestTracer webRequestTracer)
        {
            EvidenceTransmitWS_005Client caseLookupClient = new EvidenceTransmitWS_005Client();
            Authentication user = new Authentication();
            user.loginId = UserId;
            user.password = Password;
            user.cocode = Cocode;

            var openKitBehavior = new CustomOpenKitBehavior(webRequestTracer.Tag);
            caseLookupClient.Endpoint.Behaviors.Add(openKitBehavior);

            ArbCaseLookupResult webRsp = caseLookupClient.arbCaseLookup(user, caseRef);
            if (webRsp.errorCode == ErrorCodeType.SECURITYERROR)
            {
                throw new LoginException(webRsp.errorMessage);
            }
            if (webRsp.errorCode == ErrorCodeType.DATAERROR)
            {
                throw new ServerDataException(webRsp.errorMessage);
            }

            // Sizes are only recorded when the reply carried neither error code, because both of
            // those cases throw first.
            webRequestTracer.SetBytesSent(openKitBehavior.Inspector.LastRequestSize);
            webRequestTracer.SetBytesReceived(openKitBehavior.Inspector.LastResponseSize);

            // Missing arrays become empty ones, so that loop runs zero times, and a reply with
            // neither array gives an empty list.
            var olfCases = webRsp.olfArbCaseSummary ?? new OlfArbCaseSummary[] { };
            var trsCases = webRsp.trsArbPartySummary ?? new TrsArbPartySummary[] { };
            // These are set before the transformer is built because it takes CaseRefType from this
            // reply, not the CLAIMNUM default.
            CaseRefType = (CaseReferenceType)webRsp.caseRefType;
            MemberType = (MemberType)webRsp.memberType;
            log.Info("MemberType = " + MemberType.ToString() + "; CaseRefType = " + CaseRefType.ToString());

            var cases = new List<ArbitrationCase>();
            var transformer = new ArbCaseTransformer(caseRef, CaseRefType, settingsMgr);

            try
            {
                // One OLF summary can expand into several cases, while each TRS summary below adds
                // exactly one, and OLF cases come first in the list.
                foreach (var ocase in olfCases)
                {
                    var arbCaseList = transformer.Transform(ocase, Cocode);
                    cases.AddRange(arbCaseList);
                }
            }
            catch (System.Exception e)
            {
                // A failure discards the cases gathered so far and is rethrown with a label naming
                // the failing source, keeping the original as the inner exception.
                throw new TransformationException("OLF transformation error", e);
            }

            try
            {
                foreach (var tcase in trsCases)
                {
                    var arbCase = transformer.Transform(tcase);
                    cases.Add(arbCase);
                }
            }
            catch (System.Exception e)
            {
                throw new TransformationException("TRS transformation error", e);
            }

            return cases;
        }
    }
}
