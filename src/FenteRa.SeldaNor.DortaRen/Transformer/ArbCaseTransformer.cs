/*
 * Converts web-service arbitration case summaries into domain case objects, seen from the side of
 * the searching company. For Olf summaries, Transform chooses the searcher's parties by company
 * code and, unless the reference is a docket number, also by stripped claim number. It then builds
 * one case per matching party through the applicant or respondent builder, which put every other
 * party into parallel adverse lists. For Trs summaries, one case is built from the searcher
 * fields: the claim number matching the case reference is moved to the front, and predefined
 * evidence is passed to EvidenceTransformer. The case reference, its type and the settings manager
 * are fixed at construction and used by every call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FenteRa.SeldaNor.DortaRen.SeldaNorWebService_v005;
using FenteRa.SeldaNor.DortaRen.Domain;
using log4net;
using CaseReferenceType = FenteRa.SeldaNor.DortaRen.Domain.CaseReferenceType;

namespace FenteRa.SeldaNor.DortaRen.Transformer
{
    public class ArbCaseTransformer
    {
        private readonly string caseRef;
        private readonly CaseReferenceType caseRefType;
        private readonly AFSettingsManager settingsMgr;
        public ArbCaseTransformer(string caseRef,CaseReferenceType caseRefType,AFSettingsManager settingsMgr)
        {
            // A null reference becomes empty, so the StripCaseNumber comparisons below are handed
            // a string and not null.
            this.caseRef = caseRef??string.Empty;
            this.caseRefType = caseRefType;
            this.settingsMgr = settingsMgr;
        }

        /// <summary>
        /// Returns one case for each role the company holds in the summary: possibly one as
        /// applicant plus one per respondent entry whose code matches. A company on several sides
        /// therefore yields several entries, and an empty list means no party matched.
        /// </summary>
        public List<OlfArbitrationCase> Transform(OlfArbCaseSummary olfCaseSumItem,string cocode)
        {
            // A null company code becomes empty so Equals can be called on it; an empty code then
            // matches only parties whose code is also empty.
            cocode = cocode??string.Empty;

            List<OlfArbitrationCase> olfArbCaseList = new List<OlfArbitrationCase>();

            // For a docket number reference the company code alone selects the party. Any other
            // reference type also requires that party's own claim number to equal caseRef after
            // stripping.
            if (caseRefType == CaseReferenceType.DOCKETNUM)
            {
                if (cocode.Equals(olfCaseSumItem.applicantCoCode))
                {
                    OlfArbitrationCase olfArbCase = createOlfArbCaseAsAppl(olfCaseSumItem);
                    olfArbCaseList.Add(olfArbCase);
                }

                foreach (var respondent in olfCaseSumItem.respondents)
                {
                    if (cocode.Equals(respondent.respondentCoCode))
                    {
                        OlfArbitrationCase olfArbCase = createOlfArbCaseAsResp(olfCaseSumItem, respondent);
                        olfArbCaseList.Add(olfArbCase);
                    }
                }
            }
            else
            {
                if(cocode.Equals(olfCaseSumItem.applicantCoCode) && isClaimNumberMatch(olfCaseSumItem.applicantClaimNumber, caseRef))
                {
                    OlfArbitrationCase olfArbCase = createOlfArbCaseAsAppl(olfCaseSumItem);
                    olfArbCaseList.Add(olfArbCase);
                }
                foreach(var respondent in olfCaseSumItem.respondents)
                {
                    if(cocode.Equals(respondent.respondentCoCode) && isClaimNumberMatch(respondent.respondentClaimNumber, caseRef))
                    {
                        OlfArbitrationCase olfArbCase = createOlfArbCaseAsResp(olfCaseSumItem,respondent);
                        olfArbCaseList.Add(olfArbCase);
                    }
                }
            }

            return olfArbCaseList;
        }

        /// <summary>
        /// The "Your" fields come from the applicant, and each respondent becomes one adverse
        /// entry; index i in AdverseRole, AdverseClaimNumber, AdverseCompany and AdverseInsured
        /// describes the same party. For example, respondents with party numbers 1 and 2 give
        /// AdverseRole RESPONDENT+"1", RESPONDENT+"2".
        /// </summary>
        private OlfArbitrationCase createOlfArbCaseAsAppl(OlfArbCaseSummary olfCaseSumItem)
        {
            OlfArbitrationCase olfArbCase = new OlfArbitrationCase
            {
                LossDate = olfCaseSumItem.lossDate,
                LossState = olfCaseSumItem.lossStateCode,
                Program = olfCaseSumItem.program,
                DocketNumber = olfCaseSumItem.caseDocketNumber,
                MaterialsDueDate = olfCaseSumItem.lastSubmitDate,
                MaterialDueDateExpired = olfCaseSumItem.lastSubmitDateExpired,
            };

			olfArbCase.YourRole = OlfArbitrationCase.APPLICANT;
			olfArbCase.YourPartyNumber = olfCaseSumItem.applicantPartyNumber;
			olfArbCase.YourClaimNumber = olfCaseSumItem.applicantClaimNumber;
			olfArbCase.YourCompanyName = olfCaseSumItem.applicantCompany;
			olfArbCase.YourInsured = olfCaseSumItem.applicantInsuredName;

			foreach (var respondent in olfCaseSumItem.respondents)
			{
				olfArbCase.AdverseRole.Add(OlfArbitrationCase.RESPONDENT + respondent.respondentPartyNumber);
				// Null values become empty strings, so the four adverse lists hold no nulls and
				// grow in step.
				olfArbCase.AdverseClaimNumber.Add(respondent.respondentClaimNumber ?? string.Empty);
				olfArbCase.AdverseCompany.Add(respondent.respondentCompany ?? string.Empty);
				olfArbCase.AdverseInsured.Add(respondent.respondentInsuredName ?? string.Empty);
			}
			return olfArbCase;
        }

		/// <summary>
		/// The applicant is listed first among the adverse parties, followed by every other
		/// respondent in summary order.
		/// </summary>
		private OlfArbitrationCase createOlfArbCaseAsResp(OlfArbCaseSummary olfCaseSumItem, OlfRespondent searcherRespondent)
		{
            OlfArbitrationCase olfArbCase = new OlfArbitrationCase
            {
                LossDate = olfCaseSumItem.lossDate,
                LossState = olfCaseSumItem.lossStateCode,
                Program = olfCaseSumItem.program,
                DocketNumber = olfCaseSumItem.caseDocketNumber,
                MaterialsDueDate = olfCaseSumItem.lastSubmitDate,
                MaterialDueDateExpired = olfCaseSumItem.lastSubmitDateExpired,
            };

			olfArbCase.YourRole = OlfArbitrationCase.RESPONDENT + (searcherRespondent.respondentPartyNumber ?? string.Empty);
			olfArbCase.YourPartyNumber = searcherRespondent.respondentPartyNumber ?? string.Empty;
			olfArbCase.YourClaimNumber = searcherRespondent.respondentClaimNumber ?? string.Empty;
			olfArbCase.YourCompanyName = searcherRespondent.respondentCompany ?? string.Empty;
			olfArbCase.YourInsured = searcherRespondent.respondentInsuredName ?? string.Empty;

			olfArbCase.AdverseRole.Add(OlfArbitrationCase.APPLICANT);
			olfArbCase.AdverseClaimNumber.Add(olfCaseSumItem.applicantClaimNumber ?? string.Empty);
			olfArbCase.AdverseCompany.Add(olfCaseSumItem.applicantCompany ?? string.Empty);
			olfArbCase.AdverseInsured.Add(olfCaseSumItem.applicantInsuredName ?? string.Empty);

			foreach (var respondent in olfCaseSumItem.respondents)
			{
				// Respondents are compared by party number, not by object, so the searcher is left
				// out of its own adversaries, along with any other entry that shares its party
				// number.
				if (!searcherRespondent.respondentPartyNumber.Equals(respondent.respondentPartyNumber))
				{
					olfArbCase.AdverseRole.Add(OlfArbitrationCase.RESPONDENT + (respondent.respondentPartyNumber ?? string.Empty));
					olfArbCase.AdverseClaimNumber.Add(respondent.respondentClaimNumber ?? string.Empty);
					olfArbCase.AdverseCompany.Add(respondent.respondentCompany ?? string.Empty);
					olfArbCase.AdverseInsured.Add(respondent.respondentInsuredName ?? string.Empty);
				}
			}
			return olfArbCase;
		}

        /// <summary>
        /// Unlike the Olf overload, this one yields exactly one case or throws.
        /// </summary>
        public TrsArbitrationCase Transform(TrsArbPartySummary trsArbPartySummary)
        {
            return createTrsArbCaseAsSearcher(trsArbPartySummary);
        }

        private TrsArbitrationCase createTrsArbCaseAsSearcher(TrsArbPartySummary trsCaseSummary)
        {
            TrsArbitrationCase trsArbCase = new TrsArbitrationCase
            {
                LossDate = trsCaseSummary.lossDate,
                LossState = trsCaseSummary.lossStateCode,
                AFCaseId = trsCaseSummary.afCaseId
            };
            // A zero searcherCasePartyId is rejected with ArgumentException before any searcher
            // field is copied.
            if(trsCaseSummary.searcherCasePartyId == 0)
            {
                throw new ArgumentException("CasePartyId can't be 0");
            }
            trsArbCase.YourPartyId = trsCaseSummary.searcherPartyId;
            trsArbCase.YourCasePartyId = trsCaseSummary.searcherCasePartyId;
            // If the summary has no claim numbers, YourClaimNumber keeps whatever the new
            // TrsArbitrationCase holds.
            if (trsCaseSummary.searcherClaimNumber != null)
            {
                // Copying into a new list lets Remove work without altering the summary's array;
                // FirstOrDefault takes only the first entry whose stripped value equals the
                // stripped caseRef.
                List<string> searchClaimNumbers = new List<string>(trsCaseSummary.searcherClaimNumber);
                string searchClaimNumber = searchClaimNumbers.FirstOrDefault(o => AFCaseUtil.StripCaseNumber(o) == AFCaseUtil.StripCaseNumber(caseRef));
                // The matching claim is placed first and the rest keep their order: with claims
                // [X, Y, Z] where only Y matches, the result is [Y, X, Z].
                if (searchClaimNumber != null)
                {
                    searchClaimNumbers.Remove(searchClaimNumber);
                    trsArbCase.YourClaimNumber.Add(searchClaimNumber);
                    trsArbCase.YourClaimNumber.AddRange(searchClaimNumbers);
                }
                else
                {
                    // With no match, the list instance is replaced, so the order stays [X, Y, Z].
                    trsArbCase.YourClaimNumber = searchClaimNumbers;
                }
            }
            trsArbCase.YourCompanyName = trsCaseSummary.searcherCompanyName;
            trsArbCase.YourInsured = trsCaseSummary.searcherInsuredName;
            trsArbCase.YourCompanyId = trsCaseSummary.searcherCompanyId;
            // Missing adverse parties are treated as none, and null text fields become empty
            // strings.
            foreach (var wsParty in trsCaseSummary.adverseParties??new TrsParty[0])
            {
                AdverseParty party = new AdverseParty();
                party.ClaimNumber = wsParty.claimNumber ?? string.Empty;
                party.CompanyName = wsParty.companyName ?? string.Empty;
                party.CompanyId = wsParty.companyId;
                party.InsuredName = wsParty.insuredName ?? string.Empty;
                trsArbCase.AdverseParties.Add(party);
            }
            EvidenceTransformer evidenceTransformer = new EvidenceTransformer(settingsMgr);
            PredefinedTrsEvidence[] evidenceResults = trsCaseSummary.predefinedEvidence ?? new PredefinedTrsEvidence[0];

            try
            {
                trsArbCase.PredefinedEvidence = evidenceTransformer.TransForm(evidenceResults);
            }
            catch (System.Exception ex)
            {
                throw new FenteRa.SeldaNor.DortaRen.Exception.TransformationException(
                    "TRS PredefinedEvidence transformation error", ex);
            }

            return trsArbCase;
        }

        /// <summary>
        /// Both sides go through StripCaseNumber, so any difference it removes does not stop a
        /// match.
        /// </summary>
        private bool isClaimNumberMatch(string claimNumFromResults, string searchClaimNum)
        {
            if (AFCaseUtil.StripCaseNumber(claimNumFromResults).Equals(AFCaseUtil.StripCaseNumber(searchClaimNum)))
            {
                return true;
            }
            return false;
        }
    }
}
