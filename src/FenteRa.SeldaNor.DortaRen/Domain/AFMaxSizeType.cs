using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace FenteRa.SeldaNor.DortaRen.Domain
{
    /// <summary>
    /// Defines the max size requirements for a specific file type.
    /// </summary>
    public class AFMaxSizeType
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AFMaxSizeType"/> class.
        /// </summary>
        public AFMaxSizeType()
        {
            // Defaults keep Type non-null and Size at zero until deserialization fills them;
            // MimeTypes stays null if the element is absent.
            Type = string.Empty;
            Size = 0;
        }

        /// <summary>
        /// Gets or sets the file type.
        /// </summary>
        [XmlElement("type")]
        public string Type { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether or not files of this type are allowed for upload.
        /// </summary>
        [XmlElement("allowed")]
        public bool Allowed { get; set; }

        /// <summary>
        /// Gets or sets the maximum permissable file size in bytes for a specific file type.
        /// </summary>
        [XmlElement("size")]
        public int Size { get; set; }

        /// <summary>
        /// Gets or sets the MIME types for the related <see cref="Type"/>.
        /// </summary>
        [XmlElement("mimeTypes")]
        public List<string> MimeTypes { get; set; }
    }
}
