using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Text;
using System.Xml.Serialization;

namespace FenteRa.SeldaNor.DortaRen.Domain
{
    /// <summary>
    /// Represents the status of a document that was, or attempted to be, sent to AF.
    /// </summary>
    /// <remarks>
    /// The <see cref="DescriptionAttribute"/> applied to the enums is for display to the end user in status lists and notices.
    /// </remarks>
    public enum DocumentStatus
    {
        /// <summary>The document is in the AF client spool.</summary>
        [Description("Processing in client          ")]
        Spooled,

        /// <summary>The document is in the spool, but is in the process of being transmitted.</summary>
        [Description("Transmitting now (be patient!)")]
        Transmitting,

        /// <summary>The document transmitted to AF successfully.</summary>
        [Description("Transmitted successfully      ")]
        Transmitted,

        /// <summary>The document was not transmitted successfully.</summary>
        [Description("Error - review error log      ")]
        Error,

        /// <summary>The document was not transmitted yet and will be sent again.</summary>
        [Description("Retrying (will resend)        ")]
        Retrying,

        /// <summary>The document has been cleared from the spool.</summary>
        [Description("Cleared from client spool     ")]
        Cleared,

        /// <summary>Unknown/indeterminate status.</summary>
        [Description("Unknown (contact support)     ")]
        Unknown
    }

    /// <summary>
    /// Represents an individual document that was, or attempted to be, sent to AF.
    /// </summary>
    [XmlType("document")]
    public class TransmitEventDetail
    {
        /// <summary>
        /// Every string field starts empty and each setter turns null into empty, so readers never
        /// see null even after XML deserialization of a missing element.
        /// </summary>
        private string guid;
        private string username;
        private string claimNum;
        private string caseRef;
        private List<string> evidenceTypes;
        private string fileName;

        /// <summary>
        /// Initializes a new instance of the <see cref="TransmitEventDetail"/> class.
        /// </summary>
        public TransmitEventDetail()
        {
            guid = string.Empty;
            username = string.Empty;
            claimNum = string.Empty;
            caseRef = string.Empty;
            evidenceTypes = new List<string>();
            fileName = string.Empty;
            // A new detail starts as Spooled with SubmittedOn at DateTime.MinValue, which marks
            // that no status update has been stamped yet.
            Status = DocumentStatus.Spooled;
            SubmittedOn = DateTime.MinValue;
        }

        /// <summary>
        /// Gets or sets the globally unique identifier for the document.
        /// </summary>
        [XmlElement("metadataGuid")]
        public string MetadataGuid
        {
            get
            {
                return guid;
            }

            set
            {
                guid = value ?? string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets the username of the submitting user.
        /// </summary>
        [XmlElement("username")]
        public string Username
        {
            get
            {
                return username;
            }

            set
            {
                username = value ?? string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets the claim number to which the document pertains.
        /// </summary>
        [XmlElement("claimNumber")]
        public string ClaimNumber
        {
            get
            {
                return claimNum;
            }

            set
            {
                claimNum = value ?? string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets the case reference to which the document pertains.
        /// </summary>
        [XmlElement("caseReference")]
        public string CaseReference
        {
            get
            {
                return caseRef;
            }

            set
            {
                caseRef = value ?? string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets the collection of evidence types for the document.
        /// </summary>
        [XmlArray("evidenceTypes")]
        [XmlArrayItem("evidenceType")]
        public List<string> EvidenceTypes
        {
            get
            {
                return evidenceTypes;
            }

            set
            {
                // Assigning null gives a fresh empty list, so EvidenceTypesFormatted can always
                // enumerate it.
                evidenceTypes = value ?? new List<string>();
            }
        }

        /// <summary>
        /// Gets the collection of evidence types for the document as a formatted string.
        /// </summary>
        [XmlIgnore]
        public string EvidenceTypesFormatted
        {
            get
            {
                StringBuilder sb = new StringBuilder();

                foreach (string eviType in EvidenceTypes)
                {
                    // Separator is added only once something is in the builder; an empty first
                    // type adds nothing, so with types "", "A", "B" the result is "A, B" without a
                    // leading comma.
                    if (sb.ToString() != string.Empty)
                    {
                        sb.Append(", ");
                    }

                    sb.Append(eviType);
                }

                return sb.ToString();
            }
        }

        /// <summary>
        /// Gets or sets the name of the document file.
        /// </summary>
        [XmlElement("fileName")]
        public string FileName
        {
            get
            {
                return fileName;
            }

            set
            {
                fileName = value ?? string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets the status of the document transmission.
        /// </summary>
        [XmlElement("status")]
        public DocumentStatus Status { get; set; }

        /// <summary>
        /// Gets the status formatted.
        /// </summary>
        [XmlIgnore]
        public string StatusFormatted
        {
            get
            {
                // Looks up the Description on the enum field; the descriptions are padded to the
                // same width so status columns line up.
                DescriptionAttribute attribute = Attribute.GetCustomAttribute(
                    Status.GetType().GetField(Status.ToString()),
                    typeof(DescriptionAttribute)) as DescriptionAttribute;

                if (attribute != null)
                {
                    return attribute.Description;
                }

                // A member without a Description attribute falls back to its name. A value outside
                // the enum has no field, and the attribute lookup above throws for it.
                return Status.ToString();
            }
        }

        /// <summary>
        /// Gets or sets the date/time of the last status update.
        /// </summary>
        [XmlElement("submittedOn")]
        public DateTime SubmittedOn { get; set; }
    }
}
