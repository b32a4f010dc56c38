namespace FenteRa.SeldaNor.DortaRen.Domain
{
    /// <summary>
    /// Represents an address.
    /// </summary>
    public class Address
    {
        /// <summary>
        /// Gets or sets the street.
        /// </summary>
        public string Street { get; set; }

        /// <summary>
        /// Gets or sets the city.
        /// </summary>
        public string City { get; set; }

        /// <summary>
        /// Gets or sets the state.
        /// </summary>
        public string State { get; set; }

        /// <summary>
        /// Gets or sets the zip.
        /// </summary>
        public string Zip { get; set; }
    }

    /// <summary>
    /// Represents a specific company within FenteRa.
    /// </summary>
    public class AFCompany
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AFCompany"/> class.
        /// </summary>
        /// <param name="cocode">A cocode.</param>
        /// <param name="subsid">A subsid. The word "none" is a legal subsid.</param>
        public AFCompany(string cocode, string subsid)
        {
            // Stored as given with no null or value checks; "none" is a valid subsid and is not
            // treated as missing.
            Cocode = cocode;
            Subsid = subsid;
        }

        /// <summary>
        /// Gets or sets the cocode.
        /// </summary>
        public string Cocode { get; set; }

        /// <summary>
        /// Gets or sets the subsid.
        /// </summary>
        public string Subsid { get; set; }
    }
}
