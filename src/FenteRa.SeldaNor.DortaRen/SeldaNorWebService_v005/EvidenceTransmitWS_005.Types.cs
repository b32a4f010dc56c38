using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace FenteRa.SeldaNor.DortaRen.SeldaNorWebService_v005
{
    /// <summary>
    /// The fault detail the service declares for arbUpdateEvidencePendingStatus.
    /// </summary>
    [GeneratedCode("System.Xml", "4.8.9032.0")]
    [Serializable]
    [XmlType(Namespace = "http://www.evidence-hub.example/webservices")]
    public partial class Exception
    {
        public string message { get; set; }
    }

    [GeneratedCode("System.Xml", "4.8.9032.0")]
    [Serializable]
    [XmlType(Namespace = "http://www.evidence-hub.example/webservices")]
    public partial class Authentication
    {
        public string loginId { get; set; }
        public string password { get; set; }
        public string cocode { get; set; }
    }

    [GeneratedCode("System.Xml", "4.8.9032.0")]
    [Serializable]
    [XmlType(Namespace = "http://www.evidence-hub.example/webservices")]
    public partial class ApplicationMetadata
    {
        public string applicationDomain { get; set; }
        public string applicationType { get; set; }
        public string claimNumber { get; set; }
        public string computerName { get; set; }
        public string docketNumber { get; set; }
        public string externalFilerPayloadLocation { get; set; }
        public string guid { get; set; }
        public bool linkToNextCase { get; set; }
        public string originalFilename { get; set; }
        public string partyNumber { get; set; }
        public string softwareVersion { get; set; }
        public bool unableToObtainAssociatedCases { get; set; }
        public string userName { get; set; }
        public bool viewableByOtherParties { get; set; }
    }

    [GeneratedCode("System.Xml", "4.8.9032.0")]
    [Serializable]
    [XmlType(Namespace = "http://www.evidence-hub.example/webservices")]
    public partial class EvidenceItem
    {
        public string evidenceItemId { get; set; }
        public string documentType { get; set; }
        public string evidenceDescription { get; set; }
        public string status { get; set; }
    }

    [GeneratedCode("System.Xml", "4.8.9032.0")]
    [Serializable]
    [XmlType(Namespace = "http://www.evidence-hub.example/webservices")]
    public partial class CaseAssociation
    {
        public long caseUniqueId { get; set; }
        public bool associateEvidence { get; set; }
    }

    [GeneratedCode("System.Xml", "4.8.9032.0")]
    [Serializable]
    [XmlType(Namespace = "http://www.evidence-hub.example/webservices")]
    public partial class TransmitResult
    {
        public ErrorCodeType errorCode { get; set; }
        public string errorMessage { get; set; }
        public int evidenceProcessed { get; set; }
    }

    [GeneratedCode("System.Xml", "4.8.9032.0")]
    [Serializable]
    [XmlType(Namespace = "http://www.evidence-hub.example/webservices")]
    public partial class DocumentType
    {
        public string documentType { get; set; }
        public string documentDescription { get; set; }
        public string domain { get; set; }
        public string subDomain { get; set; }
        public int frequencyOfUse { get; set; }
        public string program { get; set; }
    }

    [GeneratedCode("System.Xml", "4.8.9032.0")]
    [Serializable]
    [XmlType(Namespace = "http://www.evidence-hub.example/webservices")]
    public partial class FileType
    {
        public string extension { get; set; }
        public string mimeType { get; set; }
    }

    [GeneratedCode("System.Xml", "4.8.9032.0")]
    [Serializable]
    [XmlType(Namespace = "http://www.evidence-hub.example/webservices")]
    public partial class MaxSizeType
    {
        public string type { get; set; }
        public int size { get; set; }
        public bool allowed { get; set; }
        [XmlElement("mimeTypes")]
        public string[] mimeTypes { get; set; }
    }

    [GeneratedCode("System.Xml", "4.8.9032.0")]
    [Serializable]
    [XmlType(Namespace = "http://www.evidence-hub.example/webservices")]
    public partial class AFSettingsResult
    {
        public ErrorCodeType errorCode { get; set; }
        public string errorMessage { get; set; }
        [XmlElement("documentTypes")]
        public DocumentType[] documentTypes { get; set; }
        [XmlElement("fileTypes")]
        public FileType[] fileTypes { get; set; }
        [XmlElement("maxSizeTypes")]
        public MaxSizeType[] maxSizeTypes { get; set; }
        public long maxDocumentSize { get; set; }
        public string webDavUrl { get; set; }
        public string trsCreateCaseUrl { get; set; }
        public string dynatraceAppId { get; set; }
        public string dynatraceBeaconUrl { get; set; }
        public int dynatraceBeaconTimeout { get; set; }
        [XmlIgnore]
        public bool dynatraceBeaconTimeoutSpecified { get; set; }
    }

    [GeneratedCode("System.Xml", "4.8.9032.0")]
    [Serializable]
    [XmlType(Namespace = "http://www.evidence-hub.example/webservices")]
    public partial class DemandSummaryView
    {
        public long demandId { get; set; }
        public string demanderClaimNumber { get; set; }
        public string demanderCompany { get; set; }
        public string demanderInsuredName { get; set; }
        public string demanderRep { get; set; }
        public string responderClaimNumber { get; set; }
        public string responderCompany { get; set; }
        public string responderInsuredName { get; set; }
        public string responderRep { get; set; }
    }

    [GeneratedCode("System.Xml", "4.8.9032.0")]
    [Serializable]
    [XmlType(Namespace = "http://www.evidence-hub.example/webservices")]
    public partial class SubroCaseLookupResult
    {
        public ErrorCodeType errorCode { get; set; }
        public string errorMessage { get; set; }
        [XmlElement("demandSummaryList")]
        public DemandSummaryView[] demandSummaryList { get; set; }
    }

    [GeneratedCode("System.Xml", "4.8.9032.0")]
    [Serializable]
    [XmlType(Namespace = "http://www.evidence-hub.example/webservices")]
    public partial class OlfRespondent
    {
        public string respondentCoCode { get; set; }
        public string respondentPartyNumber { get; set; }
        public string respondentClaimNumber { get; set; }
        public string respondentCompany { get; set; }
        public string respondentInsuredName { get; set; }
    }

    [GeneratedCode("System.Xml", "4.8.9032.0")]
    [Serializable]
    [XmlType(Namespace = "http://www.evidence-hub.example/webservices")]
    public partial class OlfArbCaseSummary
    {
        public string applicantClaimNumber { get; set; }
        public string applicantCoCode { get; set; }
        public string applicantCompany { get; set; }
        public string applicantInsuredName { get; set; }
        public string applicantPartyNumber { get; set; }
        public string caseDocketNumber { get; set; }
        public DateTime? lastSubmitDate { get; set; }
        public bool lastSubmitDateExpired { get; set; }
        public DateTime? lossDate { get; set; }
        public string lossStateCode { get; set; }
        public string program { get; set; }
        [XmlElement("respondents")]
        public OlfRespondent[] respondents { get; set; }
    }

    [GeneratedCode("System.Xml", "4.8.9032.0")]
    [Serializable]
    [XmlType(Namespace = "http://www.evidence-hub.example/webservices")]
    public partial class TrsParty
    {
        public string claimNumber { get; set; }
        public long companyId { get; set; }
        public string companyName { get; set; }
        public string insuredName { get; set; }
    }

    [GeneratedCode("System.Xml", "4.8.9032.0")]
    [Serializable]
    [XmlType(Namespace = "http://www.evidence-hub.example/webservices")]
    public partial class PredefinedTrsEvidence
    {
        public long predefinedEvidenceId { get; set; }
        [XmlElement("documentTypes")]
        public string[] documentTypes { get; set; }
        public string userDescription { get; set; }
    }

    [GeneratedCode("System.Xml", "4.8.9032.0")]
    [Serializable]
    [XmlType(Namespace = "http://www.evidence-hub.example/webservices")]
    public partial class TrsArbPartySummary
    {
        [XmlElement("adverseParties")]
        public TrsParty[] adverseParties { get; set; }
        public string afCaseId { get; set; }
        public DateTime? lossDate { get; set; }
        public string lossStateCode { get; set; }
        [XmlElement("predefinedEvidence")]
        public PredefinedTrsEvidence[] predefinedEvidence { get; set; }
        public long searcherCasePartyId { get; set; }
        [XmlElement("searcherClaimNumber")]
        public string[] searcherClaimNumber { get; set; }
        public long searcherCompanyId { get; set; }
        public string searcherCompanyName { get; set; }
        public string searcherInsuredName { get; set; }
        public long searcherPartyId { get; set; }
    }

    [GeneratedCode("System.Xml", "4.8.9032.0")]
    [Serializable]
    [XmlType(Namespace = "http://www.evidence-hub.example/webservices")]
    public partial class ArbCaseLookupResult
    {
        public ErrorCodeType errorCode { get; set; }
        public string errorMessage { get; set; }
        public CaseReferenceType caseRefType { get; set; }
        public MemberType memberType { get; set; }
        [XmlElement("olfArbCaseSummary")]
        public OlfArbCaseSummary[] olfArbCaseSummary { get; set; }
        [XmlElement("trsArbPartySummary")]
        public TrsArbPartySummary[] trsArbPartySummary { get; set; }
    }

    [GeneratedCode("System.Xml", "4.8.9032.0")]
    [Serializable]
    [XmlType(Namespace = "http://www.evidence-hub.example/webservices")]
    public partial class ArbEvidenceLookupResult
    {
        public ErrorCodeType errorCode { get; set; }
        public string errorMessage { get; set; }
        [XmlElement("evidenceItems")]
        public EvidenceItem[] evidenceItems { get; set; }
    }
}
