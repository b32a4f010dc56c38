using System.Xml.Serialization;

namespace FenteRa.SeldaNor.DortaRen.Domain
{
    /// <summary>
    /// Represents a file type and its mimetype.
    /// </summary>
    public class AFFileType
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AFFileType"/> class.
        /// </summary>
        public AFFileType()
        {
            MimeType = string.Empty;
            Extension = string.Empty;
        }

        /// <summary>
        /// Gets or sets the MIME type.
        /// </summary>
        [XmlElement("mimeType")]
        public string MimeType { get; set; }

        /// <summary>
        /// Gets or sets the extension.
        /// </summary>
        [XmlElement("extension")]
        public string Extension { get; set; }

        /// <summary>
        /// Returns a <see cref="string"/> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="string"/> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            // Used for readable logging, e.g. "Extension : pdf, Mimetype : application/pdf".
            return "Extension : " + Extension + ", Mimetype : " + MimeType;
        }
    }
}
