using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace FenteRa.SeldaNor.Entity
{
    /// <summary>
    /// A row of the document table: one document returned by the AF Client.
    /// </summary>
    public class AFDocument
    {
        public DateTime ReceivedDate { get; set; }

        public string SubjectID { get; set; }

        /// <summary>
        /// File name (no folder) of the no-spool file in TempFolder.
        /// </summary>
        public string NoSpoolFileName { get; set; }

        public bool DownloadComplete { get; set; }

        [XmlIgnore]
        public AFDocumentTransferObject DocumentTransferObject { get; set; }
    }

    public enum AFDocumentAttribute
    {
        Subject,
        ReceivedDateTime,
        Hash
    }

    /// <summary>
    /// A returned document as the AF Client hands it over.
    /// </summary>
    public class AFDocumentTransferObject
    {
        public string SubjectID { get; set; }

        public Dictionary<AFDocumentAttribute, string> Attributes { get; } = new Dictionary<AFDocumentAttribute, string>();

        public List<AFAttachment> Attachments { get; } = new List<AFAttachment>();
    }

    public class AFAttachment
    {
        public Stream AttachmentByteStream { get; set; }

        /// <summary>
        /// Writes the whole stream to the file.
        /// </summary>
        public void CreateFile(string path)
        {
            AttachmentByteStream.Position = 0;
            using (FileStream file = File.Create(path))
            {
                AttachmentByteStream.CopyTo(file);
            }
        }
    }
}
