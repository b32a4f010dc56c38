/*
 * Carries one evidence item for the metadata XML. DocumentType turns null into an empty string, so
 * its element is always written. The other three strings default to null and are left out of the
 * XML until set.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace FenteRa.SeldaNor.DortaRen
{
  public sealed class EvidenceItemVO
  {
    private string documentType;

    public EvidenceItemVO()
    {
      documentType = String.Empty;
      EvidenceDescription = null;
      EvidenceItemId = null;
      UploadStatus = null;
    }

    [XmlElement("evidenceItemId")]
    public string EvidenceItemId { get; set; }

    [XmlElement("documentType")]
    public string DocumentType
    {
      get { return documentType; }
      set { documentType = (value == null) ? String.Empty : value; }
    }

    [XmlElement("evidenceDescription")]
    public string EvidenceDescription { get; set; }

    [XmlElement("status")]
    public string UploadStatus { get; set; }
  }
}
