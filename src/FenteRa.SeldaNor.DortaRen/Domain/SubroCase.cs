/*
 * Holds the roles and party names of one subrogation case, plus a selection flag. The setters
 * store null as given, but every getter returns empty in its place, so callers and the copy
 * constructor never see null. Most Formatted properties pass the raw value through
 * StringUtil.UppercaseFirstEach. The claim number is returned as it is. IsDemander reads the role
 * through its getter.
 */
namespace FenteRa.SeldaNor.DortaRen.Domain
{
    public class SubroCase
    {
        private string yourRole;
        private string advCompany;
        private string advClaimNumber;
        private string advInsured;
        private string advRep;
        private string yourInsured;
        private string yourRep;

        public SubroCase()
        {
            Id = 0;
            UniqueCaseId = 0;
            Selected = false;
            yourRole = string.Empty;
            advCompany = string.Empty;
            advClaimNumber = string.Empty;
            advInsured = string.Empty;
            advRep = string.Empty;
            yourInsured = string.Empty;
            yourRep = string.Empty;
        }

        /// <summary>
        /// Reads the source through its getters, so a null stored in the source becomes empty in
        /// the copy.
        /// </summary>
        public SubroCase(SubroCase subroCase) : this()
        {
            Id = subroCase.Id;
            UniqueCaseId = subroCase.UniqueCaseId;
            Selected = subroCase.Selected;
            yourRole = subroCase.YourRole;
            advCompany = subroCase.AdverseCompany;
            advClaimNumber = subroCase.AdverseClaimNumber;
            advInsured = subroCase.AdverseInsured;
            advRep = subroCase.AdverseRep;
            yourInsured = subroCase.YourInsured;
            yourRep = subroCase.YourRep;
        }

        public int Id { get; set; }

        public long UniqueCaseId { get; set; }

        public bool Selected { get; set; }

        public string YourRole
        {
            get
            {
                if (yourRole == null) { return string.Empty; }
                return yourRole;
            }
            set { yourRole = value; }
        }

        public string YourRoleFormatted
        {
            get { return StringUtil.UppercaseFirstEach(YourRole); }
        }

        public string AdverseCompany
        {
            get
            {
                if (advCompany == null) { return string.Empty; }
                return advCompany;
            }
            set { advCompany = value; }
        }

        public string AdverseCompanyFormatted
        {
            get { return StringUtil.UppercaseFirstEach(AdverseCompany); }
        }

        public string AdverseClaimNumber
        {
            get
            {
                if (advClaimNumber == null) { return string.Empty; }
                return advClaimNumber;
            }
            set { advClaimNumber = value; }
        }

        /// <summary>
        /// Unlike the other Formatted properties, this returns the claim number without case
        /// changes.
        /// </summary>
        public string AdverseClaimNumberFormatted
        {
            get { return AdverseClaimNumber; }
        }

        public string AdverseInsured
        {
            get
            {
                if (advInsured == null) { return string.Empty; }
                return advInsured;
            }
            set { advInsured = value; }
        }

        public string AdverseInsuredFormatted
        {
            get { return StringUtil.UppercaseFirstEach(AdverseInsured); }
        }

        public string AdverseRep
        {
            get
            {
                if (advRep == null) { return string.Empty; }
                return advRep;
            }
            set { advRep = value; }
        }

        public string AdverseRepFormatted
        {
            get { return StringUtil.UppercaseFirstEach(AdverseRep); }
        }

        public string YourInsured
        {
            get
            {
                if (yourInsured == null) { return string.Empty; }
                return yourInsured;
            }
            set { yourInsured = value; }
        }

        public string YourInsuredFormatted
        {
            get { return StringUtil.UppercaseFirstEach(YourInsured); }
        }

        public string YourRep
        {
            get
            {
                if (yourRep == null) { return string.Empty; }
                return yourRep;
            }
            set { yourRep = value; }
        }

        public string YourRepFormatted
        {
            get { return StringUtil.UppercaseFirstEach(YourRep); }
        }

        /// <summary>
        /// Upper-cases the role first, so "Demander" and "demander" both match. A role left null
        /// reads as empty and gives false, not an exception.
        /// </summary>
        public bool IsDemander() {
            if ("DEMANDER".Equals(YourRole.ToUpper())) { return true; }
            return false;
        }
    }
}
