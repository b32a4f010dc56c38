/*
 * One case entry in the metadata XML: the case's unique id and whether evidence is to be
 * associated with it.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace FenteRa.SeldaNor.DortaRen
{
  public sealed class CaseAssociationVO
  {
    public CaseAssociationVO()
    {
    }
    [XmlElement("caseUniqueId")]
    public Int64 Id { get; set; }
    [XmlElement("associateEvidence")]
    public bool Associate { get; set; }
  }
}
