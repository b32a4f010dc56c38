namespace FenteRa.SeldaNor.DortaRen.Domain
{
    /// <summary>
    /// Represents an adverse party. Generally, this will pertain to a claimant on a claim.
    /// </summary>
    public class AdverseParty
    {
        /// <summary>
        /// Gets or sets the claim number.
        /// </summary>
        public string ClaimNumber { get; set; }

        /// <summary>
        /// Gets or sets the Company ID. Generally, this will be the Policyholder ID.
        /// </summary>
        public long CompanyId { get; set; }

        /// <summary>
        /// Gets or sets the name of the company.
        /// </summary>
        public string CompanyName { get; set; }

        /// <summary>
        /// Gets or sets the name of the insured.
        /// </summary>
        public string InsuredName { get; set; }
    }
}
