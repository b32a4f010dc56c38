using System.Xml.Serialization;

namespace FenteRa.SeldaNor.DortaRen.Domain
{
    /// <summary>
    /// Represents a document and its properties.
    /// </summary>
    public class AFDocumentType
    {
        private string program;

        /// <summary>
        /// Initializes a new instance of the <see cref="AFDocumentType"/> class.
        /// </summary>
        public AFDocumentType()
        {
            // Defaults use UNKNOWN for both enums so an unset domain or subdomain is
            // distinguishable from a real one.
            program = string.Empty;
            Domain = ApplicationDomain.UNKNOWN;
            SubDomain = ApplicationSubDomain.UNKNOWN;
            FrequencyOfUse = 0;
            // Must be created here because DocumentType and DocumentDescription read through it;
            // the XML-ignored setter lets it be replaced, and a null replacement would make those
            // properties throw.
            BasicDocumentType = new BasicDocumentType();
        }

        /// <summary>
        /// Gets or sets the program.
        /// </summary>
        [XmlElement("program")]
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
        /// Gets or sets the domain.
        /// </summary>
        [XmlElement("domain")]
        public ApplicationDomain Domain { get; set; }

        /// <summary>
        /// Gets or sets the sub-domain.
        /// </summary>
        [XmlElement("subDomain")]
        public ApplicationSubDomain SubDomain { get; set; }

        /// <summary>
        /// Gets or sets the basic document type, which contains the document type and document descriptors.
        /// </summary>
        [XmlIgnore]
        public BasicDocumentType BasicDocumentType { get; set; }

        /// <summary>
        /// Gets or sets the document type.
        /// </summary>
        [XmlElement("documentType")]
        public string DocumentType
        {
            get
            {
                // Serialised as documentType although the value lives in the ignored
                // BasicDocumentType, so XML round-trips without exposing that object.
                return BasicDocumentType.DocumentType;
            }

            set
            {
                // Null maps to empty here as well, matching the null handling in
                // BasicDocumentType.
                BasicDocumentType.DocumentType = value ?? string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets the document description.
        /// </summary>
        [XmlElement("documentDescription")]
        public string DocumentDescription
        {
            get
            {
                return BasicDocumentType.DocumentDescription;
            }

            set
            {
                BasicDocumentType.DocumentDescription = value ?? string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets the frequency of use.
        /// </summary>
        [XmlElement("frequencyOfUse")]
        public int FrequencyOfUse { get; set; }
    }
}
