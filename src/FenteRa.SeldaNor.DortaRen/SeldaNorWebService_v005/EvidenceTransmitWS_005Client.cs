using System.CodeDom.Compiler;
using System.ServiceModel;
using System.Threading.Tasks;

namespace FenteRa.SeldaNor.DortaRen.SeldaNorWebService_v005
{
    /// <summary>
    /// The client of the evidence hub; its endpoint comes from the host's system.serviceModel client section.
    /// </summary>
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public partial class EvidenceTransmitWS_005Client : ClientBase<EvidenceTransmitWS_005>, EvidenceTransmitWS_005
    {
        public EvidenceTransmitWS_005Client()
        {
        }

        arbUpdateEvidencePendingStatusResponse EvidenceTransmitWS_005.arbUpdateEvidencePendingStatus(arbUpdateEvidencePendingStatus request)
        {
            return Channel.arbUpdateEvidencePendingStatus(request);
        }

        public int arbUpdateEvidencePendingStatus(Authentication authentication, string docketNumber, EvidenceItem[] evidenceItems)
        {
            var inValue = new arbUpdateEvidencePendingStatus(authentication, docketNumber, evidenceItems);
            return ((EvidenceTransmitWS_005)this).arbUpdateEvidencePendingStatus(inValue).@return;
        }

        Task<arbUpdateEvidencePendingStatusResponse> EvidenceTransmitWS_005.arbUpdateEvidencePendingStatusAsync(arbUpdateEvidencePendingStatus request)
        {
            return Channel.arbUpdateEvidencePendingStatusAsync(request);
        }

        trsTransmitEvidenceResponse EvidenceTransmitWS_005.trsTransmitEvidence(trsTransmitEvidence request)
        {
            return Channel.trsTransmitEvidence(request);
        }

        public TransmitResult trsTransmitEvidence(Authentication authentication, string afCaseId, long partyId, long casePartyId, EvidenceItem[] evidenceItems, ApplicationMetadata applicationMetadata)
        {
            var inValue = new trsTransmitEvidence(authentication, afCaseId, partyId, casePartyId, evidenceItems, applicationMetadata);
            return ((EvidenceTransmitWS_005)this).trsTransmitEvidence(inValue).@return;
        }

        Task<trsTransmitEvidenceResponse> EvidenceTransmitWS_005.trsTransmitEvidenceAsync(trsTransmitEvidence request)
        {
            return Channel.trsTransmitEvidenceAsync(request);
        }

        subroCaseLookupResponse EvidenceTransmitWS_005.subroCaseLookup(subroCaseLookup request)
        {
            return Channel.subroCaseLookup(request);
        }

        public SubroCaseLookupResult subroCaseLookup(Authentication authentication, ApplicationMetadata applicationMetadata)
        {
            var inValue = new subroCaseLookup(authentication, applicationMetadata);
            return ((EvidenceTransmitWS_005)this).subroCaseLookup(inValue).@return;
        }

        Task<subroCaseLookupResponse> EvidenceTransmitWS_005.subroCaseLookupAsync(subroCaseLookup request)
        {
            return Channel.subroCaseLookupAsync(request);
        }

        arbEvidenceLookupResponse EvidenceTransmitWS_005.arbEvidenceLookup(arbEvidenceLookup request)
        {
            return Channel.arbEvidenceLookup(request);
        }

        public ArbEvidenceLookupResult arbEvidenceLookup(Authentication authentication, string docketNumber, string partyNumber)
        {
            var inValue = new arbEvidenceLookup(authentication, docketNumber, partyNumber);
            return ((EvidenceTransmitWS_005)this).arbEvidenceLookup(inValue).@return;
        }

        Task<arbEvidenceLookupResponse> EvidenceTransmitWS_005.arbEvidenceLookupAsync(arbEvidenceLookup request)
        {
            return Channel.arbEvidenceLookupAsync(request);
        }

        arbCaseLookupResponse EvidenceTransmitWS_005.arbCaseLookup(arbCaseLookup request)
        {
            return Channel.arbCaseLookup(request);
        }

        public ArbCaseLookupResult arbCaseLookup(Authentication authentication, string caseReference)
        {
            var inValue = new arbCaseLookup(authentication, caseReference);
            return ((EvidenceTransmitWS_005)this).arbCaseLookup(inValue).@return;
        }

        Task<arbCaseLookupResponse> EvidenceTransmitWS_005.arbCaseLookupAsync(arbCaseLookup request)
        {
            return Channel.arbCaseLookupAsync(request);
        }

        settingsLookupResponse EvidenceTransmitWS_005.settingsLookup(settingsLookup request)
        {
            return Channel.settingsLookup(request);
        }

        public AFSettingsResult settingsLookup(Authentication authentication, ApplicationMetadata applicationMetadata)
        {
            var inValue = new settingsLookup(authentication, applicationMetadata);
            return ((EvidenceTransmitWS_005)this).settingsLookup(inValue).@return;
        }

        Task<settingsLookupResponse> EvidenceTransmitWS_005.settingsLookupAsync(settingsLookup request)
        {
            return Channel.settingsLookupAsync(request);
        }

        subroTransmitEvidenceResponse EvidenceTransmitWS_005.subroTransmitEvidence(subroTransmitEvidence request)
        {
            return Channel.subroTransmitEvidence(request);
        }

        public TransmitResult subroTransmitEvidence(Authentication authentication, CaseAssociation[] caseAssociations, EvidenceItem[] evidenceItems, ApplicationMetadata applicationMetadata)
        {
            var inValue = new subroTransmitEvidence(authentication, caseAssociations, evidenceItems, applicationMetadata);
            return ((EvidenceTransmitWS_005)this).subroTransmitEvidence(inValue).@return;
        }

        Task<subroTransmitEvidenceResponse> EvidenceTransmitWS_005.subroTransmitEvidenceAsync(subroTransmitEvidence request)
        {
            return Channel.subroTransmitEvidenceAsync(request);
        }

        olfTransmitEvidenceResponse EvidenceTransmitWS_005.olfTransmitEvidence(olfTransmitEvidence request)
        {
            return Channel.olfTransmitEvidence(request);
        }

        public TransmitResult olfTransmitEvidence(Authentication authentication, EvidenceItem[] evidenceItems, ApplicationMetadata applicationMetadata)
        {
            var inValue = new olfTransmitEvidence(authentication, evidenceItems, applicationMetadata);
            return ((EvidenceTransmitWS_005)this).olfTransmitEvidence(inValue).@return;
        }

        Task<olfTransmitEvidenceResponse> EvidenceTransmitWS_005.olfTransmitEvidenceAsync(olfTransmitEvidence request)
        {
            return Channel.olfTransmitEvidenceAsync(request);
        }
    }
}
