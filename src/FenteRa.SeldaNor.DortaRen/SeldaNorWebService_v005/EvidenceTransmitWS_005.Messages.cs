using System.CodeDom.Compiler;
using System.ServiceModel;
using System.Xml.Serialization;

namespace FenteRa.SeldaNor.DortaRen.SeldaNorWebService_v005
{
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [MessageContract(WrapperName = "arbUpdateEvidencePendingStatus", WrapperNamespace = "http://www.evidence-hub.example/webservices", IsWrapped = true)]
    public partial class arbUpdateEvidencePendingStatus
    {
        [MessageBodyMember(Namespace = "http://www.evidence-hub.example/webservices", Order = 0)]
        public Authentication authentication;

        [MessageBodyMember(Namespace = "http://www.evidence-hub.example/webservices", Order = 1)]
        public string docketNumber;

        [MessageBodyMember(Namespace = "http://www.evidence-hub.example/webservices", Order = 2)]
        [XmlElement("evidenceItems")]
        public EvidenceItem[] evidenceItems;

        public arbUpdateEvidencePendingStatus()
        {
        }

        public arbUpdateEvidencePendingStatus(Authentication authentication, string docketNumber, EvidenceItem[] evidenceItems)
        {
            this.authentication = authentication;
            this.docketNumber = docketNumber;
            this.evidenceItems = evidenceItems;
        }
    }

    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [MessageContract(WrapperName = "arbUpdateEvidencePendingStatusResponse", WrapperNamespace = "http://www.evidence-hub.example/webservices", IsWrapped = true)]
    public partial class arbUpdateEvidencePendingStatusResponse
    {
        [MessageBodyMember(Namespace = "http://www.evidence-hub.example/webservices", Order = 0)]
        public int @return;

        public arbUpdateEvidencePendingStatusResponse()
        {
        }

        public arbUpdateEvidencePendingStatusResponse(int @return)
        {
            this.@return = @return;
        }
    }

    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [MessageContract(WrapperName = "trsTransmitEvidence", WrapperNamespace = "http://www.evidence-hub.example/webservices", IsWrapped = true)]
    public partial class trsTransmitEvidence
    {
        [MessageBodyMember(Namespace = "http://www.evidence-hub.example/webservices", Order = 0)]
        public Authentication authentication;

        [MessageBodyMember(Namespace = "http://www.evidence-hub.example/webservices", Order = 1)]
        public string afCaseId;

        [MessageBodyMember(Namespace = "http://www.evidence-hub.example/webservices", Order = 2)]
        public long partyId;

        [MessageBodyMember(Namespace = "http://www.evidence-hub.example/webservices", Order = 3)]
        public long casePartyId;

        [MessageBodyMember(Namespace = "http://www.evidence-hub.example/webservices", Order = 4)]
        [XmlElement("evidenceItems")]
        public EvidenceItem[] evidenceItems;

        [MessageBodyMember(Namespace = "http://www.evidence-hub.example/webservices", Order = 5)]
        public ApplicationMetadata applicationMetadata;

        public trsTransmitEvidence()
        {
        }

        public trsTransmitEvidence(Authentication authentication, string afCaseId, long partyId, long casePartyId, EvidenceItem[] evidenceItems, ApplicationMetadata applicationMetadata)
        {
            this.authentication = authentication;
            this.afCaseId = afCaseId;
            this.partyId = partyId;
            this.casePartyId = casePartyId;
            this.evidenceItems = evidenceItems;
            this.applicationMetadata = applicationMetadata;
        }
    }

    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [MessageContract(WrapperName = "trsTransmitEvidenceResponse", WrapperNamespace = "http://www.evidence-hub.example/webservices", IsWrapped = true)]
    public partial class trsTransmitEvidenceResponse
    {
        [MessageBodyMember(Namespace = "http://www.evidence-hub.example/webservices", Order = 0)]
        public TransmitResult @return;

        public trsTransmitEvidenceResponse()
        {
        }

        public trsTransmitEvidenceResponse(TransmitResult @return)
        {
            this.@return = @return;
        }
    }

    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [MessageContract(WrapperName = "subroCaseLookup", WrapperNamespace = "http://www.evidence-hub.example/webservices", IsWrapped = true)]
    public partial class subroCaseLookup
    {
        [MessageBodyMember(Namespace = "http://www.evidence-hub.example/webservices", Order = 0)]
        public Authentication authentication;

        [MessageBodyMember(Namespace = "http://www.evidence-hub.example/webservices", Order = 1)]
        public ApplicationMetadata applicationMetadata;

        public subroCaseLookup()
        {
        }

        public subroCaseLookup(Authentication authentication, ApplicationMetadata applicationMetadata)
        {
            this.authentication = authentication;
            this.applicationMetadata = applicationMetadata;
        }
    }

    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [MessageContract(WrapperName = "subroCaseLookupResponse", WrapperNamespace = "http://www.evidence-hub.example/webservices", IsWrapped = true)]
    public partial class subroCaseLookupResponse
    {
        [MessageBodyMember(Namespace = "http://www.evidence-hub.example/webservices", Order = 0)]
        public SubroCaseLookupResult @return;

        public subroCaseLookupResponse()
        {
        }

        public subroCaseLookupResponse(SubroCaseLookupResult @return)
        {
            this.@return = @return;
        }
    }

    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [MessageContract(WrapperName = "arbEvidenceLookup", WrapperNamespace = "http://www.evidence-hub.example/webservices", IsWrapped = true)]
    public partial class arbEvidenceLookup
    {
        [MessageBodyMember(Namespace = "http://www.evidence-hub.example/webservices", Order = 0)]
        public Authentication authentication;

        [MessageBodyMember(Namespace = "http://www.evidence-hub.example/webservices", Order = 1)]
        public string docketNumber;

        [MessageBodyMember(Namespace = "http://www.evidence-hub.example/webservices", Order = 2)]
        public string partyNumber;

        public arbEvidenceLookup()
        {
        }

        public arbEvidenceLookup(Authentication authentication, string docketNumber, string partyNumber)
        {
            this.authentication = authentication;
            this.docketNumber = docketNumber;
            this.partyNumber = partyNumber;
        }
    }

    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [MessageContract(WrapperName = "arbEvidenceLookupResponse", WrapperNamespace = "http://www.evidence-hub.example/webservices", IsWrapped = true)]
    public partial class arbEvidenceLookupResponse
    {
        [MessageBodyMember(Namespace = "http://www.evidence-hub.example/webservices", Order = 0)]
        public ArbEvidenceLookupResult @return;

        public arbEvidenceLookupResponse()
        {
        }

        public arbEvidenceLookupResponse(ArbEvidenceLookupResult @return)
        {
            this.@return = @return;
        }
    }

    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [MessageContract(WrapperName = "arbCaseLookup", WrapperNamespace = "http://www.evidence-hub.example/webservices", IsWrapped = true)]
    public partial class arbCaseLookup
    {
        [MessageBodyMember(Namespace = "http://www.evidence-hub.example/webservices", Order = 0)]
        public Authentication authentication;

        [MessageBodyMember(Namespace = "http://www.evidence-hub.example/webservices", Order = 1)]
        public string caseReference;

        public arbCaseLookup()
        {
        }

        public arbCaseLookup(Authentication authentication, string caseReference)
        {
            this.authentication = authentication;
            this.caseReference = caseReference;
        }
    }

    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [MessageContract(WrapperName = "arbCaseLookupResponse", WrapperNamespace = "http://www.evidence-hub.example/webservices", IsWrapped = true)]
    public partial class arbCaseLookupResponse
    {
        [MessageBodyMember(Namespace = "http://www.evidence-hub.example/webservices", Order = 0)]
        public ArbCaseLookupResult @return;

        public arbCaseLookupResponse()
        {
        }

        public arbCaseLookupResponse(ArbCaseLookupResult @return)
        {
            this.@return = @return;
        }
    }

    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [MessageContract(WrapperName = "settingsLookup", WrapperNamespace = "http://www.evidence-hub.example/webservices", IsWrapped = true)]
    public partial class settingsLookup
    {
        [MessageBodyMember(Namespace = "http://www.evidence-hub.example/webservices", Order = 0)]
        public Authentication authentication;

        [MessageBodyMember(Namespace = "http://www.evidence-hub.example/webservices", Order = 1)]
        public ApplicationMetadata applicationMetadata;

        public settingsLookup()
        {
        }

        public settingsLookup(Authentication authentication, ApplicationMetadata applicationMetadata)
        {
            this.authentication = authentication;
            this.applicationMetadata = applicationMetadata;
        }
    }

    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [MessageContract(WrapperName = "settingsLookupResponse", WrapperNamespace = "http://www.evidence-hub.example/webservices", IsWrapped = true)]
    public partial class settingsLookupResponse
    {
        [MessageBodyMember(Namespace = "http://www.evidence-hub.example/webservices", Order = 0)]
        public AFSettingsResult @return;

        public settingsLookupResponse()
        {
        }

        public settingsLookupResponse(AFSettingsResult @return)
        {
            this.@return = @return;
        }
    }

    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [MessageContract(WrapperName = "subroTransmitEvidence", WrapperNamespace = "http://www.evidence-hub.example/webservices", IsWrapped = true)]
    public partial class subroTransmitEvidence
    {
        [MessageBodyMember(Namespace = "http://www.evidence-hub.example/webservices", Order = 0)]
        public Authentication authentication;

        [MessageBodyMember(Namespace = "http://www.evidence-hub.example/webservices", Order = 1)]
        [XmlElement("caseAssociations")]
        public CaseAssociation[] caseAssociations;

        [MessageBodyMember(Namespace = "http://www.evidence-hub.example/webservices", Order = 2)]
        [XmlElement("evidenceItems")]
        public EvidenceItem[] evidenceItems;

        [MessageBodyMember(Namespace = "http://www.evidence-hub.example/webservices", Order = 3)]
        public ApplicationMetadata applicationMetadata;

        public subroTransmitEvidence()
        {
        }

        public subroTransmitEvidence(Authentication authentication, CaseAssociation[] caseAssociations, EvidenceItem[] evidenceItems, ApplicationMetadata applicationMetadata)
        {
            this.authentication = authentication;
            this.caseAssociations = caseAssociations;
            this.evidenceItems = evidenceItems;
            this.applicationMetadata = applicationMetadata;
        }
    }

    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [MessageContract(WrapperName = "subroTransmitEvidenceResponse", WrapperNamespace = "http://www.evidence-hub.example/webservices", IsWrapped = true)]
    public partial class subroTransmitEvidenceResponse
    {
        [MessageBodyMember(Namespace = "http://www.evidence-hub.example/webservices", Order = 0)]
        public TransmitResult @return;

        public subroTransmitEvidenceResponse()
        {
        }

        public subroTransmitEvidenceResponse(TransmitResult @return)
        {
            this.@return = @return;
        }
    }

    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [MessageContract(WrapperName = "olfTransmitEvidence", WrapperNamespace = "http://www.evidence-hub.example/webservices", IsWrapped = true)]
    public partial class olfTransmitEvidence
    {
        [MessageBodyMember(Namespace = "http://www.evidence-hub.example/webservices", Order = 0)]
        public Authentication authentication;

        [MessageBodyMember(Namespace = "http://www.evidence-hub.example/webservices", Order = 1)]
        [XmlElement("evidenceItems")]
        public EvidenceItem[] evidenceItems;

        [MessageBodyMember(Namespace = "http://www.evidence-hub.example/webservices", Order = 2)]
        public ApplicationMetadata applicationMetadata;

        public olfTransmitEvidence()
        {
        }

        public olfTransmitEvidence(Authentication authentication, EvidenceItem[] evidenceItems, ApplicationMetadata applicationMetadata)
        {
            this.authentication = authentication;
            this.evidenceItems = evidenceItems;
            this.applicationMetadata = applicationMetadata;
        }
    }

    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [MessageContract(WrapperName = "olfTransmitEvidenceResponse", WrapperNamespace = "http://www.evidence-hub.example/webservices", IsWrapped = true)]
    public partial class olfTransmitEvidenceResponse
    {
        [MessageBodyMember(Namespace = "http://www.evidence-hub.example/webservices", Order = 0)]
        public TransmitResult @return;

        public olfTransmitEvidenceResponse()
        {
        }

        public olfTransmitEvidenceResponse(TransmitResult @return)
        {
            this.@return = @return;
        }
    }
}
