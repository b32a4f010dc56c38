using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;

namespace FenteRa.SeldaNor.DortaRen.Domain
{
    /// <summary>
    /// Basic document type.
    /// </summary>
    public class BasicDocumentType
    {
        /// <summary>
        /// Both fields start empty and the setters map null to empty, so the properties never
        /// return null.
        /// </summary>
        private string docType;
        private string docDescr;

        /// <summary>
        /// Initializes a new instance of the <see cref="BasicDocumentType"/> class.
        /// </summary>
        public BasicDocumentType()
        {
            docType = string.Empty;
            docDescr = string.Empty;
        }

        /// <summary>
        /// Gets or sets the document type.
        /// </summary>
        public string DocumentType
        {
            get
            {
                return docType;
            }

            set
            {
                docType = value ?? string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets the document description.
        /// </summary>
        public string DocumentDescription
        {
            get
            {
                return docDescr;
            }

            set
            {
                docDescr = value ?? string.Empty;
            }
        }
    }

    /// <summary>
    /// A preselected document item.
    /// </summary>
    public class PredefinedEvidenceItem
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PredefinedEvidenceItem"/> class.
        /// </summary>
        public PredefinedEvidenceItem()
        {
            Id = 0;
            // DocTypes is initialised here but its setter accepts null, in which case
            // EnumeratedDocTypes would throw.
            DocTypes = new List<BasicDocumentType>();
            UserDescription = string.Empty;
            Selected = false;
        }

        /// <summary>
        /// Gets or sets the identifier of the predefined evidence item (predefinedEvidenceId).
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// Gets or sets the list of assocated evidence types.
        /// </summary>
        public List<BasicDocumentType> DocTypes { get; set; }

        /// <summary>
        /// Gets or sets the user description value.
        /// </summary>
        public string UserDescription { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether or not the item was selected in the UI for inclusion.
        /// </summary>
        public bool Selected { get; set; }

        /// <summary>
        /// Gets the types of document enumerated formatted.
        /// </summary>
        public string EnumeratedDocTypes
        {
            get
            {
                StringBuilder formatted = new StringBuilder();
                foreach (BasicDocumentType docType in DocTypes)
                {
                    // Comma is added only after text exists, so a type with an empty description
                    // at the start adds no leading separator.
                    if (formatted.Length > 0)
                    {
                        formatted.Append(", ");
                    }

                    formatted.Append(docType.DocumentDescription);
                }

                return formatted.ToString();
            }
        }
    }
}
