using System.Collections.Generic;
using System.Xml.Serialization;

namespace FenteRa.SeldaNor.Entity
{
    /// <summary>
    /// A spool row: one spooled PDF waiting for the bulk merge.
    /// </summary>
    public class AFSpoolRecord
    {
        public int SpoolID { get; set; }

        public string FileName { get; set; }

        public bool Processed { get; set; }

        public bool OnHold { get; set; }

        public bool Scanned { get; set; }

        public string MergedFileName { get; set; }

        public string ErrorText { get; set; }
    }

    /// <summary>
    /// XML root of the BelnoNix store: the document table and the spool rows.
    /// </summary>
    [XmlRoot("belnonix")]
    public class BelnoNixStore
    {
        [XmlElement("document")]
        public List<AFDocument> Documents { get; } = new List<AFDocument>();

        [XmlElement("spool")]
        public List<AFSpoolRecord> SpoolRecords { get; } = new List<AFSpoolRecord>();
    }
}
