/*
 * Holds the metadata for one document and reads or writes it as an XML file whose root element is
 * AFDocument. Evidence and case associations are filled from domain objects through the
 * SetEvidenceItems overloads and SetCaseAssociations. WriteDocumentMetaDataToXml saves the
 * instance and ReadDocumentMetaDataFromXml loads it back. Nullable values and null strings are
 * left out of the XML, so a file read back keeps the constructor defaults for any element it
 * lacks. The GetXmlTagName helpers let other code find element names from property names.
 */
using FenteRa.SeldaNor.DortaRen.Domain;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Principal;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace FenteRa.SeldaNor.DortaRen
{
  [XmlRoot("AFDocument")]
  public class AFDocumentMetaData
  {
        private static readonly SanitizerLogger log =
                SanitizerLogger.GetLogger(typeof(AFDocumentMetaData));

        /// <summary>
        /// XmlSerializer calls this constructor before it reads any elements, so a deserialized
        /// object starts with these values and keeps them where the file has no element. Username
        /// comes from the current Windows identity: for a file without a username element it shows
        /// whoever runs the reader, not whoever wrote the file.
        /// </summary>
        public AFDocumentMetaData()
    {
      Cocode = String.Empty;
      Username = WindowsIdentity.GetCurrent().Name;
      AppDomain = ApplicationDomain.UNKNOWN;
      AppSubDomain = ApplicationSubDomain.UNKNOWN;
      ApplicationType = ApplicationType.UNKNOWN;
      Guid = String.Empty;
      ClaimNumber = String.Empty;
      // These start as null, so they are omitted from the XML until a value is set.
      DocketNumber = null;
      TrsCaseId = null;
      PartyNumber = null;
      PartyId = null;
      CasePartyId = null;
      EvidenceItems = new List<EvidenceItemVO>();
      CaseAssociations = new List<CaseAssociationVO>();
      ViewableByOtherParties = null;
      LinkToNextCase = false;
      UnableToObtainAssociatedCases = false;
      ExternalFilePayloadLocation = String.Empty;
      SoftwareVersion = AFConvertUtil.MainAppVersionToString();
      OriginalFilename = String.Empty;
    }

    /// <summary>
    /// Each get builds a new instance. Unlike the constructor, it sets the docket and party numbers
    /// to empty strings and ViewableByOtherParties to false, so those elements are written as empty
    /// or false instead of being left out.
    /// </summary>
    [XmlIgnore]
    public static AFDocumentMetaData Empty
    {
      get
      {
        return new AFDocumentMetaData
        {
          ClaimNumber = String.Empty,
          DocketNumber = String.Empty,
          PartyNumber = String.Empty,
          ViewableByOtherParties = false
        };
      }
    }

    [XmlElement("appDomain")]
    public ApplicationDomain AppDomain { get; set; }
    [XmlElement("appSubDomain")]
    public ApplicationSubDomain AppSubDomain { get; set; }
    [XmlElement("guid")]
    public string Guid { get; set; }
    [XmlElement("username")]
    public string Username { get; set; }
    [XmlElement("coCode")]
    public string Cocode { get; set; }
    [XmlElement("claimNumber")]
    public string ClaimNumber { get; set; }
    [XmlElement("caseDocketNumber")]
    public string DocketNumber { get; set; }
    [XmlElement("trsCaseId")]
    public string TrsCaseId { get; set; }
    [XmlElement("partyNumber")]
    public string PartyNumber { get; set; }
    [XmlElement("partyId")]
    public Int64? PartyId { get; set; }
    /// <summary>
    /// XmlSerializer calls a ShouldSerialize method named after a property; returning false leaves
    /// partyId out of the XML while no value is set.
    /// </summary>
    public bool ShouldSerializePartyId()
    {
      return PartyId.HasValue;
    }
    [XmlElement("casePartyId")]
    public Int64? CasePartyId { get; set; }
    public bool ShouldSerializeCasePartyId()
    {
      return CasePartyId.HasValue;
    }
    /// <summary>
    /// Separator placed between document types when the PredefinedEvidenceItem overload of
    /// SetEvidenceItems joins them into one DocumentType string.
    /// </summary>
    public static readonly char EVIDDELIMITER_CHAR = ',';
    public static readonly string EVIDDELIMITER = EVIDDELIMITER_CHAR.ToString();
    [XmlArray("evidenceItems")]
    [XmlArrayItem("evidenceItem")]
    public List<EvidenceItemVO> EvidenceItems { get; set; }

    [XmlArray("caseAssociations")]
    [XmlArrayItem("caseAssociation")]
    public List<CaseAssociationVO> CaseAssociations { get; set; }

    //user is selecting associations, convert to simple list for client api or backend
    public List<long> GetCaseAssociationIds()
    {
      List<long> ids = new List<long>();
      // SetCaseAssociations(null) leaves no list: no ids.
      foreach (CaseAssociationVO ca in CaseAssociations ?? new List<CaseAssociationVO>())
      {
        // Only entries with Associate set are kept, in list order: entries (1, true), (2, false)
        // and (3, true) give [1, 3].
        if (ca.Associate)
          ids.Add(ca.Id);
      }
      return ids;
    }

    [XmlElement("linkToNextCase")]
    public bool LinkToNextCase { get; set; }
    [XmlElement("viewableByOtherParties")]
    public Nullable<bool> ViewableByOtherParties { get; set; }
    public bool ShouldSerializeViewableByOtherParties()
    {
      return ViewableByOtherParties.HasValue;
    }
    [XmlElement("unableToObtainAssociatedCases")]
    public Nullable<bool> UnableToObtainAssociatedCases { get; set; }
    /// <summary>
    /// The constructor sets false rather than null, so a new instance writes this element unless it
    /// is set to null.
    /// </summary>
    public bool ShouldSerializeUnableToObtainAssociatedCases()
    {
      return UnableToObtainAssociatedCases.HasValue;
    }
    [XmlElement("externalFilerPayloadLocation")]
    public string ExternalFilePayloadLocation { get; set; }
    [XmlElement("originalFilename")]
    public string OriginalFilename { get; set; }
    [XmlElement("softwareVersion")]
    public string SoftwareVersion { get; set; }
    [XmlElement("application")]
    public ApplicationType ApplicationType { get; set; }

    /// <summary>
    /// Replaces the whole evidence list. Items from this source have no id or status yet, so those
    /// stay null and are omitted from the XML. evidItems must not be null, because the foreach
    /// would throw after the list has already been cleared.
    /// </summary>
    public void SetEvidenceItems(List<EvidenceItem> evidItems)
    {
      EvidenceItems.Clear();
      foreach (EvidenceItem evidItem in evidItems)
      {
        EvidenceItemVO vo = new EvidenceItemVO();
        vo.EvidenceItemId = null;
        vo.DocumentType = evidItem.Code == null ? String.Empty : evidItem.Code;
        // An empty description becomes null, so no empty evidenceDescription element is written.
        vo.EvidenceDescription = String.IsNullOrEmpty(evidItem.Description) ? null : evidItem.Description;
        vo.UploadStatus = null;
        EvidenceItems.Add(vo);
      }
    }

    public void SetEvidenceItems(List<DeclaredEvidenceItem> evidItems)
    {
      EvidenceItems.Clear();
      foreach (DeclaredEvidenceItem declEvidItem in evidItems)
      {
        EvidenceItemVO vo = new EvidenceItemVO();
        // Declared items keep their id and received state as strings, so the status holds the
        // DocumentReceivedType name, e.g. "InProgress".
        vo.EvidenceItemId = declEvidItem.DeclaredEvidenceId.ToString();

        vo.DocumentType = declEvidItem.EvidenceType.DocumentType == null ? String.Empty : declEvidItem.EvidenceType.DocumentType;
        vo.EvidenceDescription = String.IsNullOrEmpty(declEvidItem.UserDescription) ? null : declEvidItem.UserDescription;
        vo.UploadStatus = declEvidItem.DocumentReceived.ToString();
        EvidenceItems.Add(vo);
      }
    }

    /// <summary>
    /// Replaces the list with exactly one entry whose DocumentType joins all of the predefined
    /// item's document types.
    /// </summary>
    public void SetEvidenceItems(PredefinedEvidenceItem predefEvidItem)
    {
      EvidenceItems.Clear();
      EvidenceItemVO vo = new EvidenceItemVO();
      vo.EvidenceItemId = predefEvidItem.Id.ToString();

      // The delimiter goes only between entries: types A, B and C give "A,B,C", a single type
      // gives no comma, and no types give an empty string.
      StringBuilder docTypeSb = new StringBuilder();
      foreach (BasicDocumentType docType in predefEvidItem.DocTypes)
      {
        if (docTypeSb.Length > 0)
        {
          docTypeSb.Append(EVIDDELIMITER);
        }
        docTypeSb.Append(docType.DocumentType);
      }

      vo.DocumentType = docTypeSb.ToString();
      vo.EvidenceDescription = null;
      vo.UploadStatus = null;
      EvidenceItems.Add(vo);
    }

    /// <summary>
    /// Unlike the evidence setters, this replaces the list object instead of clearing it. A null
    /// argument leaves CaseAssociations null, and XmlSerializer then writes no caseAssociations
    /// element.
    /// </summary>
    public void SetCaseAssociations(List<SubroCase> subroCases)
    {
      if (subroCases == null)
      {
        CaseAssociations = null;
        return;
      }

      CaseAssociations = new List<CaseAssociationVO>();
      foreach (SubroCase subCase in subroCases)
      {
        CaseAssociationVO vo = new CaseAssociationVO();
        vo.Id = subCase.UniqueCaseId;
        vo.Associate = subCase.Selected;
        CaseAssociations.Add(vo);
      }
    }

    /// <summary>
    /// Returns null after logging on any failure, such as a missing or locked file or XML that does
    /// not match this type, so callers must check the result for null.
    /// </summary>
    public static AFDocumentMetaData ReadDocumentMetaDataFromXml(string pathToFile)
    {
      AFDocumentMetaData docMetaData = null;
      try
      {
        XmlSerializer ser = new XmlSerializer(typeof(AFDocumentMetaData));

        XmlReaderSettings safeSettings = new XmlReaderSettings();
        // DTDs are ignored and no resolver is set, so the reader fetches no external resources
        // named in the file.
        safeSettings.DtdProcessing = DtdProcessing.Ignore;
        safeSettings.XmlResolver = null;

        using (FileStream stream = new FileStream(Sanitizer.SanitizeFileName(pathToFile), FileMode.Open, FileAccess.Read, FileShare.Read))
        {
          using (XmlReader rdr = XmlReader.Create(stream, safeSettings))
          {
            docMetaData = (AFDocumentMetaData)ser.Deserialize(rdr);
          }
        }
      }
      catch (System.Exception e)
      {
        log.Error("Exception while reading document metadata xml, returning NULL", e);
        docMetaData = null;
      }
      return docMetaData;
    }

    /// <summary>
    /// Returns false instead of throwing when serialization or file access fails. The StreamWriter
    /// creates the file or overwrites an existing one.
    /// </summary>
    public static bool WriteDocumentMetaDataToXml(AFDocumentMetaData docMetaData, string filePath)
    {
      bool successful = true;
      try
      {
        XmlSerializer ser = new XmlSerializer(typeof(AFDocumentMetaData));

        // Remove namespace references when serializing, to avoid multiple root element errors when reading the xml
        XmlSerializerNamespaces xns = new XmlSerializerNamespaces();
        xns.Add("", "");
        using (TextWriter writer = new StreamWriter(Sanitizer.SanitizeFileName(filePath)))
        {
          ser.Serialize(writer, docMetaData, xns);
        }
      }
      catch (System.Exception e)
      {
        log.Error("Exception while writing document metadata xml", e);
        successful = false;
      }
      return successful;
    }

    public string GetXmlTagNameForClaimNum()
    {
      return GetXmlTagName("ClaimNumber").ElementName;
    }

    public string GetXmlTagNameForUsername()
    {
      return GetXmlTagName("Username").ElementName;
    }

    public string GetXmlTagNameForGuid()
    {
      return GetXmlTagName("Guid").ElementName;
    }

    public string GetXmlTagNameForOriginalFilename()
    {
      return GetXmlTagName("OriginalFilename").ElementName;
    }

    /// <summary>
    /// Looks the property up by name on the runtime type and returns its XmlElement attribute; for
    /// "ClaimNumber" the wrappers above read the ElementName "claimNumber". An unknown name makes
    /// GetProperty return null and this call throw. A property without XmlElement yields null, and
    /// the wrappers then throw on ElementName.
    /// </summary>
    public XmlElementAttribute GetXmlTagName(string propertyName)
    {
      return GetType().GetProperty(propertyName).GetCustomAttributes().OfType<XmlElementAttribute>().FirstOrDefault();
    }

    public override string ToString()
    {
      StringBuilder sb = new StringBuilder("AFDocumentMetaData Summary:\n");
      // Only the ARBITRATION domain prints case fields. The LEGACY subdomain shows docket and
      // party number, TRS shows its case and party ids, and any other combination shows just the
      // claim number and payload location. A null id prints as nothing after its label.
      if (this.AppDomain == ApplicationDomain.ARBITRATION && this.AppSubDomain == ApplicationSubDomain.LEGACY)
      {
        sb.Append("\tDocket number: " + this.DocketNumber).Append("\n");
        sb.Append("\tParty number: " + this.PartyNumber).Append("\n");
      }
      else if (this.AppDomain == ApplicationDomain.ARBITRATION && this.AppSubDomain == ApplicationSubDomain.TRS)
      {
        sb.Append("\tTRS Case ID: " + this.TrsCaseId).Append("\n");
        sb.Append("\tParty ID: " + this.PartyId).Append("\n");
        sb.Append("\tCase Party ID:" + this.CasePartyId).Append("\n");
      }
      sb.Append("\tClaim number: " + this.ClaimNumber).Append("\n");
      sb.Append("\tExternalFilePayloadLocation: " + this.ExternalFilePayloadLocation);

      return sb.ToString();
    }
  }
}
