using System;

namespace FenteRa.SeldaNor.DortaRen.Domain
{
    /// <summary>
    /// Abstract base class for various types of case file data.
    /// </summary>
    public abstract class ArbitrationCase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ArbitrationCase"/> class.
        /// </summary>
        protected ArbitrationCase()
        {
            Id = 0;
            Selected = false;
            YourInsured = string.Empty;
            YourCompanyName = string.Empty;
            // A null loss date is the not-known state and LossDateFormatted turns it into an empty
            // string.
            LossDate = null;
            LossState = string.Empty;
        }

        /// <summary>
        /// Gets the case identifier formatted for display.
        /// </summary>
        public abstract string CaseIdFormatted
        {
            get;
        }

        /// <summary>
        /// Gets the claim number formatted for display.
        /// </summary>
        public abstract string ClaimNumberFormatted
        {
            get;
        }

        /// <summary>
        /// Gets the adverse claim number formatted for display.
        /// </summary>
        public abstract string AdverseClaimNumberFormatted
        {
            get;
        }

        /// <summary>
        /// Gets the adverse company formatted for display.
        /// </summary>
        public abstract string AdverseCompanyFormatted
        {
            get;
        }

        /// <summary>
        /// Gets or sets the case identifier.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Gets a value indicating whether the case is a TRS case. If the case is not a TRS case, than it is a CGS case.
        /// </summary>
        public bool IsTrsCase
        {
            get
            {
                // Exact type match, so a class derived from TrsArbitrationCase reports false here.
                if (GetType().Equals(typeof(TrsArbitrationCase)))
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether or not the case is selected in the UI for processing.
        /// </summary>
        public bool Selected { get; set; }

        /// <summary>
        /// Gets or sets the name of the insured.
        /// </summary>
        public string YourInsured { get; set; }

        /// <summary>
        /// Gets the formatted name of the insured.
        /// </summary>
        public string YourInsuredFormatted
        {
            get
            {
                // Formatting is delegated on each read; the stored value keeps its original
                // casing.
                return StringUtil.UppercaseFirstEach(YourInsured);
            }
        }

        /// <summary>
        /// Gets or sets the name of the company of the insured.
        /// </summary>
        public string YourCompanyName { get; set; }

        /// <summary>
        /// Gets or sets the date of the claim.
        /// </summary>
        public DateTime? LossDate { get; set; }

        /// <summary>
        /// Gets the LossDate in a String in the format of ddMMMyy.
        /// </summary>
        public string LossDateFormatted
        {
            get
            {
                if (!LossDate.HasValue)
                {
                    return string.Empty;
                }

                DateTime dt = LossDate.Value;
                // Month name comes from the current culture, e.g. 5 March 2021 gives "05Mar21"
                // under English settings.
                return dt.ToString("ddMMMyy");
            }
        }

        /// <summary>
        /// Gets or sets the state in which the loss occurred.
        /// </summary>
        public string LossState { get; set; }
    }
}
