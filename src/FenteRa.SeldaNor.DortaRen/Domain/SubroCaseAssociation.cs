/*
 * Serializes to XML as the elements "caseUniqueId" and "associateEvidence", not the property
 * names. It defaults to case 0 with no association.
 */
namespace FenteRa.SeldaNor.DortaRen.Domain
{
    public class SubroCaseAssociation
    {
        public SubroCaseAssociation()
        {
            IsCaseAssociated = false;
            CaseUniqueId = 0;
        }

        [System.Xml.Serialization.XmlElement("caseUniqueId")]
        public long CaseUniqueId { get; set; }

        [System.Xml.Serialization.XmlElement("associateEvidence")]
        public bool IsCaseAssociated { get; set; }
    }
}
