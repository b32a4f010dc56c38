/*
 * A TRS arbitration case that overrides the base formatted values to work with several claim
 * numbers and several adverse parties. Claim numbers are joined with a delimiter that is passed
 * in. Each per-party property builds one line per adverse party and joins the lines with
 * Environment.NewLine. The company and insured names go through StringUtil.UppercaseFirstEach, and
 * null party fields are read as empty.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace FenteRa.SeldaNor.DortaRen.Domain
{
    public class TrsArbitrationCase : ArbitrationCase
    {
        private List<string> claimNumber;

        public TrsArbitrationCase() : base()
        {
            AFCaseId = string.Empty;
            claimNumber = new List<string>();
            YourCompanyId = 0L;
            YourPartyId = 0L;
            YourCasePartyId = 0L;
            AdverseParties = new List<AdverseParty>();
            PredefinedEvidence = new List<PredefinedEvidenceItem>();
        }

        /// <summary>
        /// New AFCaseId format
        /// </summary>
        public string AFCaseId { get; set; }

        /// <summary>
        /// The case is identified by AFCaseId, not by a base-class id.
        /// </summary>
        public override string CaseIdFormatted
        {
            get { return AFCaseId; }
        }

        public long YourCompanyId { get; set; }

        public long YourPartyId { get; set; }

        public long YourCasePartyId { get; set; }

        /// <summary>
        /// The setter turns null into a new empty list, so claimToString can always enumerate it.
        /// </summary>
        public List<string> YourClaimNumber
        {
            get
            {
                return claimNumber;
            }
            set
            {
                claimNumber = value == null ? new List<string>() : value;
            }
        }

        public override string ClaimNumberFormatted
        {
            get { return claimToString(","); }
        }

        public string ClaimNumberToString
        {
            get { return claimToString(" * "); }
        }

        /// <summary>
        /// The delimiter goes only between entries. For claims ["A","B"] and " * " the result is "A
        /// * B". One claim gives just that claim, and an empty list gives "".
        /// </summary>
        private string claimToString(string delimiter)
        {
            StringBuilder sb = new StringBuilder();

            foreach (string claimNum in YourClaimNumber)
            {
                if (sb.Length > 0) { sb.Append(delimiter); }
                sb.Append(claimNum);
            }
            return sb.ToString();
        }

        public List<AdverseParty> AdverseParties { get; set; }

        public List<PredefinedEvidenceItem> PredefinedEvidence { get; set; }

        public string AdverseCompanyInsuredFormatted
        {
            get
            {
                StringBuilder sb = new StringBuilder();

                // Each party gives one line: the company, then " ( Insured: Y )" only when the
                // insured name isn't blank. So company "x" and insured "y" give the formatted
                // company, then " ( Insured: " + formatted insured + " )". A party with both names
                // null still adds an empty line.
                for (int i = 0; i < AdverseParties.Count; i++)
                {
                    string companyName = AdverseParties[i].CompanyName ?? string.Empty;
                    string insuredName = AdverseParties[i].InsuredName ?? string.Empty;
                    if (i > 0) { sb.Append(Environment.NewLine); }

                    if (!string.IsNullOrWhiteSpace(insuredName))
                    {
                        insuredName = " ( Insured: " +  StringUtil.UppercaseFirstEach(insuredName) + " )";
                    }
                    sb.Append(StringUtil.UppercaseFirstEach(companyName));
                    sb.Append(insuredName);
                }
                return sb.ToString();
            }
        }

        public override string AdverseCompanyFormatted
        {
            get
            {
                StringBuilder sb = new StringBuilder();

                for (int i = 0; i < AdverseParties.Count; i++)
                {
                    string companyName = AdverseParties[i].CompanyName ?? string.Empty;
                    if (i > 0) { sb.Append(Environment.NewLine); }
                    sb.Append(StringUtil.UppercaseFirstEach(companyName));
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// Shows the adverse parties' claim numbers, one per line and in party order, not this
        /// case's own claim numbers.
        /// </summary>
        public override string AdverseClaimNumberFormatted
        {
            get
            {
                StringBuilder sb = new StringBuilder();

                for (int i = 0; i < AdverseParties.Count; i++)
                {
                    string
                        claimNumber = AdverseParties[i].ClaimNumber ?? string.Empty;
                    if (i > 0) { sb.Append(Environment.NewLine); }
                    sb.Append(claimNumber);
                }
                return sb.ToString();
            }
        }
    }
}
