/*
 * Maps one service demand onto the SubroCase given to the constructor, changing that same instance
 * and returning it. The side is picked by comparing stripped claim numbers, and the other side's
 * fields fill the adverse fields. Selection is then restored from the previous associations in the
 * user settings.
 */
using System.Linq;
using FenteRa.SeldaNor.DortaRen.Domain;
using FenteRa.SeldaNor.DortaRen.SeldaNorWebService_v005;

namespace FenteRa.SeldaNor.DortaRen.Transformer
{
    /// <summary>
    /// Fills a numbered SubroCase from one demand, seen from the side whose claim was searched,
    /// and ticks it again when the user associated it at the last send of the same claim.
    /// </summary>
    public class SubroCaseTransformer
    {
        public const string DEMANDER = "Demander";
        public const string RESPONDER = "Responder";

        private readonly SubroCase subroCase;
        private readonly AFUserSettings userSettings;
        private readonly string claim;

        public SubroCaseTransformer(SubroCase subroCase, AFUserSettings userSettings, string claim)
        {
            this.subroCase = subroCase;
            this.userSettings = userSettings;
            // A null claim becomes empty, so the comparisons below never get a null claim.
            this.claim = claim ?? string.Empty;
        }

        public SubroCase Transform(DemandSummaryView demand)
        {
            subroCase.UniqueCaseId = demand.demandId;
            // If the stripped demander claim equals the stripped searched claim, the user is the
            // demander. Any other demand, including one where neither side matches, takes the
            // responder branch.
            if (AFCaseUtil.StripCaseNumber(demand.demanderClaimNumber) == AFCaseUtil.StripCaseNumber(claim))
            {
                subroCase.YourRole = DEMANDER;
                subroCase.YourInsured = demand.demanderInsuredName;
                subroCase.YourRep = demand.demanderRep;
                subroCase.AdverseClaimNumber = demand.responderClaimNumber;
                subroCase.AdverseCompany = demand.responderCompany;
                subroCase.AdverseInsured = demand.responderInsuredName;
                subroCase.AdverseRep = demand.responderRep;
            }
            else
            {
                subroCase.YourRole = RESPONDER;
                subroCase.YourInsured = demand.responderInsuredName;
                subroCase.YourRep = demand.responderRep;
                subroCase.AdverseClaimNumber = demand.demanderClaimNumber;
                subroCase.AdverseCompany = demand.demanderCompany;
                subroCase.AdverseInsured = demand.demanderInsuredName;
                subroCase.AdverseRep = demand.demanderRep;
            }

            // Previous associations apply only when the stripped previous case reference equals
            // this claim. Otherwise Selected keeps whatever value the passed-in case had.
            if (userSettings != null && userSettings.PrevCaseAssociations != null
                && AFCaseUtil.StripCaseNumber(userSettings.PrevCaseReference) == AFCaseUtil.StripCaseNumber(claim))
            {
                // The first previous association with this demand id wins. If none has it,
                // Selected is left unchanged.
                SubroCaseAssociation prev = userSettings.PrevCaseAssociations.FirstOrDefault(o => o.CaseUniqueId == demand.demandId);
                if (prev != null)
                {
                    subroCase.Selected = prev.IsCaseAssociated;
                }
            }
            return subroCase;
        }
    }
}
