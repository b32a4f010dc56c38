using System;
using System.Collections.Generic;
using System.Text;

namespace FenteRa.SeldaNor.DortaRen.Domain
{
    /// <summary>
    /// Represents <see cref="OlfArbitrationCase" />
    /// </summary>
    public class OlfArbitrationCase : ArbitrationCase
    {
        public static readonly string APPLICANT = "Applicant";
        public static readonly string RESPONDENT = "Respondent";

        private string docketNumber;
        private string yourRole;
        private string program;

        private List<string> advCompany;
        private List<string> advInsured;
        private List<string> advClaimNumber;
        private List<string> advRole;

        /// <summary>
        /// Instantiates <see cref="OlfArbitrationCase" />
        /// with internal members set for expected format
        /// </summary>
        public OlfArbitrationCase()
        {
            // Every string and list starts empty rather than null so the formatted getters can run
            // on a new case without null checks.
            docketNumber = string.Empty;
            YourClaimNumber = string.Empty;
            YourPartyNumber = string.Empty;
            // No due date means MaterialsDueDateFormatted and GetMaterialsDueDateFormatted both
            // return an empty string.
            MaterialsDueDate = null;
            MaterialDueDateExpired = false;
            yourRole = string.Empty;
            program = string.Empty;
            this.advCompany = new List<string>();
            this.advInsured = new List<string>();
            this.advRole = new List<string>();
            this.advClaimNumber = new List<string>();
        }

        /// <summary>
        /// Copy constructor. Instantiates <see cref="OlfArbitrationCase" />
        /// with desired settings from another instance of same type
        /// </summary>
        public OlfArbitrationCase(OlfArbitrationCase arbCase)
            : this()
        {
            // Id and Selected are copied before the rest so the copy keeps the same identity as
            // the source case.
            Id = arbCase.Id;
            Selected = arbCase.Selected;

            // Assigning the field directly skips the setter's null guard, which does no harm:
            // DocketNumber never returns null.
            docketNumber = arbCase.DocketNumber;
            YourClaimNumber = arbCase.YourClaimNumber;
            YourRole = arbCase.YourRole;
            // YourInsured, YourCompanyName, LossDate and LossState belong to the base class and
            // are copied with whatever rules its setters apply.
            YourInsured = arbCase.YourInsured;
            YourPartyNumber = arbCase.YourPartyNumber;
            YourCompanyName = arbCase.YourCompanyName;
            // The lists are copied, so adding to a list on the copy leaves the original case as it
            // is.
            AdverseCompany = new List<string>(arbCase.AdverseCompany ?? new List<string>());
            AdverseClaimNumber = new List<string>(arbCase.AdverseClaimNumber ?? new List<string>());
            AdverseRole = new List<string>(arbCase.AdverseRole ?? new List<string>());
            AdverseInsured = new List<string>(arbCase.AdverseInsured ?? new List<string>());
            Program = arbCase.Program;
            LossDate = arbCase.LossDate;
            LossState = arbCase.LossState;
            MaterialsDueDate = arbCase.MaterialsDueDate;
            MaterialDueDateExpired = arbCase.MaterialDueDateExpired;
        }

        /// <summary>
        /// gets or sets docketNumber
        /// </summary>
        public string DocketNumber
        {
            get
            {
                return docketNumber;
            }
            set
            {
                docketNumber = value ?? string.Empty;
            }
        }

        /// <summary>
        /// gets DocketNumber in formatted version
        /// </summary>
        public string DocketNumberFormatted
        {
            get
            {
                return AFCaseUtil.FormatDocketNumber(DocketNumber);
            }
        }

        /// <summary>
        /// gets CaseIdFormatted, docket number
        /// </summary>
        public override string CaseIdFormatted
        {
            get
            {
                // For this case type the docket number serves as the displayed case id.
                return DocketNumberFormatted;
            }
        }

        /// <summary>
        /// gets or sets YourClaimNumber
        /// </summary>
        public string YourClaimNumber { get; set; }

        /// <summary>
        /// gets ClaimNumberFormatted, your claim id
        /// </summary>
        public override string ClaimNumberFormatted
        {
            get
            {
                return YourClaimNumber;
            }
        }

        /// <summary>
        /// gets or sets YourRole
        /// </summary>
        public string YourRole
        {
            get
            {
                return yourRole;
            }
            set
            {
                yourRole = value ?? string.Empty;
            }
        }

        /// <summary>
        /// gets YourRoleFormatted
        /// </summary>
        public string YourRoleFormatted
        {
            get
            {
                return this.abbreviateRole(YourRole);
            }
        }

        /// <summary>
        /// gets or sets YourPartyNumber
        /// </summary>
        public string YourPartyNumber { get; set; }

        /// <summary>
        /// gets or sets MaterialsDueDate
        /// </summary>
        public DateTime? MaterialsDueDate { get; set; }

        /// <summary>
        /// gets or sets MaterialDueDateExpired
        /// </summary>
        public bool MaterialDueDateExpired { get; set; }

        /// <summary>
        /// gets MaterialsDueDateFormatted
        /// </summary>
        public string MaterialsDueDateFormatted
        {
            get
            {
                // The fixed "ddMMMyy" pattern uses the current culture's month names, so the 5th
                // of March 2024 shows as "05Mar24" under an English culture.
                return MaterialsDueDate.HasValue
                    ? MaterialsDueDate.Value.ToString("ddMMMyy")
                    : string.Empty;
            }
        }

        /// <summary>
        /// gets MaterialsDueDateFormatted in provided format
        /// </summary>
        public string GetMaterialsDueDateFormatted(string format)
        {
            string formattedStr;
            // A blank or whitespace format falls back to the default "ddMMMyy" text instead of
            // letting ToString choose its general pattern.
            if (!string.IsNullOrWhiteSpace(format))
            {
                // A missing date gives an empty string whatever format is asked for.
                if (!MaterialsDueDate.HasValue)
                {
                    return string.Empty;
                }

                DateTime value = MaterialsDueDate.Value;
                try
                {
                    formattedStr = value.ToString(format);
                }
                catch (System.Exception)
                {
                    formattedStr = MaterialsDueDateFormatted;
                }
            }
            else
            {
                return MaterialsDueDateFormatted;
            }

            return formattedStr;
        }

        /// <summary>
        /// gets or sets AdverseCompany
        /// </summary>
        public List<string> AdverseCompany
        {
            get
            {
                return this.advCompany;
            }

            set
            {
                // A null assignment is replaced with an empty list, so the getter never returns
                // null.
                this.advCompany = value ?? new List<string>();
            }
        }

        /// <summary>
        /// gets AdverseCompanyFormatted,
        /// list of adversary company names uppercased first letter, indexes seperated by new lines
        /// </summary>
        public override string AdverseCompanyFormatted
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < AdverseCompany.Count; i++)
                {
                    string company = AdverseCompany[i];
                    // AdverseRole is read at the same index as AdverseCompany, so it must hold at
                    // least as many entries as AdverseCompany; a shorter list throws
                    // ArgumentOutOfRangeException partway through the loop.
                    string role = AdverseRole[i];

                    // A separator is written only once something has been appended, so there is no
                    // leading or trailing newline, and an empty list gives an empty string.
                    if (sb.Length > 0)
                    {
                        sb.Append(Environment.NewLine);
                    }

                    // Each line reads "(role) Company", for example "(Resp) Acme Mutual".
                    sb.Append("(");
                    sb.Append(this.abbreviateRole(role));
                    sb.Append(") ");
                    sb.Append(StringUtil.UppercaseFirstEach(company));
                }

                return sb.ToString();
            }
        }

        /// <summary>
        /// gets or sets AdverseClaimNumber
        /// </summary>
        public List<string> AdverseClaimNumber
        {
            get
            {
                return this.advClaimNumber;
            }

            set
            {
                this.advClaimNumber = value ?? new List<string>();
            }
        }

        /// <summary>
        /// gets AdverseClaimNumberFormatted
        /// list of adversary claim ids indexes seperated by new lines
        /// </summary>
        public override string AdverseClaimNumberFormatted
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < AdverseClaimNumber.Count; i++)
                {
                    string claimId = AdverseClaimNumber[i];
                    // Every entry after the first starts a new line, an empty one too, so the
                    // lines stay aligned with the company lines.
                    if (i > 0)
                    {
                        sb.Append(Environment.NewLine);
                    }

                    sb.Append(claimId);
                }

                return sb.ToString();
            }
        }

        /// <summary>
        /// gets or sets AdverseInsured
        /// </summary>
        public List<string> AdverseInsured
        {
            get
            {
                return this.advInsured;
            }

            set
            {
                this.advInsured = value ?? new List<string>();
            }
        }

        /// <summary>
        /// gets AdverseInsuredFormatted
        /// list of adversary insured names uppercased first letter, indexes seperated by new lines
        /// </summary>
        public string AdverseInsuredFormatted
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < AdverseInsured.Count; i++)
                {
                    string insured = AdverseInsured[i];
                    // Likewise an empty name keeps its line.
                    if (i > 0)
                    {
                        sb.Append(Environment.NewLine);
                    }

                    sb.Append(StringUtil.UppercaseFirstEach(insured));
                }

                return sb.ToString();
            }
        }

        /// <summary>
        /// gets or sets AdverseRole
        /// </summary>
        public List<string> AdverseRole
        {
            get
            {
                return this.advRole;
            }

            set
            {
                this.advRole = value ?? new List<string>();
            }
        }

        /// <summary>
        /// gets or sets Program
        /// </summary>
        public string Program
        {
            get
            {
                return program;
            }

            set
            {
                program = value ?? string.Empty;
            }
        }

        /// <summary>
        /// gets ProgramFormatted
        /// </summary>
        public string ProgramFormatted
        {
            get
            {
                return AFCaseUtil.ProgramName(Program);
            }
        }

        /// <summary>
        /// takes a role and abbreviates it for resource constraint usage
        /// </summary>
        /// <param name="fullRoleName">non abbreviated role</param>
        private string abbreviateRole(string fullRoleName)
        {
            string retVal = fullRoleName;
            // Contains and Replace are case-sensitive, so "applicant" in lower case comes back
            // unchanged. A null role throws here, and the list setters do not guard against null
            // entries inside a list.
            if (fullRoleName.Contains(APPLICANT))
            {
                // Only the first matching word is shortened: a role holding both words has only
                // "Applicant" cut down to "Appl", and "Respondent" stays whole.
                retVal = fullRoleName.Replace(APPLICANT, APPLICANT.Substring(0, 4));
            }
            else if (fullRoleName.Contains(RESPONDENT))
            {
                // "Respondent" becomes "Resp", so for example "Co-Respondent" becomes "Co-Resp".
                retVal = fullRoleName.Replace(RESPONDENT, RESPONDENT.Substring(0, 4));
            }

            return retVal;
        }
    }
}
