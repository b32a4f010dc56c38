using System;
using FenteRa.SeldaNor.DortaRen.Domain;

namespace FenteRa.SeldaNor.Controls.Model
{
    /// <summary>
    /// Contains Information about an Evidence Type returned by the <see cref=".BelnoNixs"/> webservice.
    /// </summary>
    public class EvidenceType
	{
        /// <summary>
        /// Default ctor.
        /// </summary>
        public EvidenceType()
        {
            // Every string starts empty rather than null, so concatenation in DescriptionFormatted
            // never sees a null default.
            Id = 0;
            Code = String.Empty;
            Description = String.Empty;
            OriginalUserDescription = String.Empty;
            DocumentReceivedStatus = DocumentReceivedType.Unknown;
        }

		/// <summary>
		/// Id
		/// </summary>
		public long Id { get; set; }

        /// <summary>
        /// Code.
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Description.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Original user given description, if exists.
        /// Used when an Evidence that is localized by the Web Service has a user defined description.
        /// </summary>
        public string OriginalUserDescription { get; set; }

        /// <summary>
        /// Document status, received or missing.
        /// </summary>
        public DocumentReceivedType DocumentReceivedStatus { get; set; }

        /// <summary>
        /// Document description formatted with the original user description, if exists, in parenthesis.
        /// </summary>
        public string DescriptionFormatted
        {
            // Composes "Description (OriginalUserDescription)" for display, e.g. "Invoice" and "My
            // bill" give "Invoice (My bill)".
            get
            {
                string userDescrSuffix = string.Empty;
                // A whitespace-only user description is treated as absent, so no empty parentheses
                // are shown.
                if (!string.IsNullOrWhiteSpace(OriginalUserDescription))
                {
                    userDescrSuffix = " (" + OriginalUserDescription + ")";
                }                
                // With no user description this is just Description, e.g. "Invoice".
                return Description + userDescrSuffix;                
            }
        }

	}
}
