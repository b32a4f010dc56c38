using System;
using System.CodeDom.Compiler;
using System.ServiceModel;
using System.Threading.Tasks;
using System.Xml.Serialization;

namespace FenteRa.SeldaNor.DortaRen.SeldaNorWebService_v005
{
    [GeneratedCode("System.Xml", "4.8.9032.0")]
    [Serializable]
    [XmlType(Namespace = "http://www.evidence-hub.example/webservices")]
    public enum MemberType
    {
        LEGACY,
        TRS,
    }

    [GeneratedCode("System.Xml", "4.8.9032.0")]
    [Serializable]
    [XmlType(Namespace = "http://www.evidence-hub.example/webservices")]
    public enum CaseReferenceType
    {
        CLAIMNUMBER,
        DOCKETNUMBER,
        AFCASEID,
    }

    [GeneratedCode("System.Xml", "4.8.9032.0")]
    [Serializable]
    [XmlType(Namespace = "http://www.evidence-hub.example/webservices")]
    public enum ErrorCodeType
    {
        SUCCESS,
        SECURITYERROR,
        DATAERROR,
    }

    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [ServiceContract(Namespace="http://www.evidence-hub.example/webservices", ConfigurationName="SeldaNorWebService_v005.EvidenceTransmitWS_005")]
    public interface EvidenceTransmitWS_005
    {
        [OperationContract(Action="", ReplyAction="*")]
        [FaultContract(typeof(Exception), Action="", Name="Exception")]
        [XmlSerializerFormat(SupportFaults=true)]
        [return: MessageParameter(Name="return")]
        arbUpdateEvidencePendingStatusResponse arbUpdateEvidencePendingStatus(arbUpdateEvidencePendingStatus request);

        [OperationContract(Action="", ReplyAction="*")]
        Task<arbUpdateEvidencePendingStatusResponse> arbUpdateEvidencePendingStatusAsync(arbUpdateEvidencePendingStatus request);

        [OperationContract(Action="", ReplyAction="*")]
        [XmlSerializerFormat(SupportFaults=true)]
        [return: MessageParameter(Name="return")]
        trsTransmitEvidenceResponse trsTransmitEvidence(trsTransmitEvidence request);

        [OperationContract(Action="", ReplyAction="*")]
        Task<trsTransmitEvidenceResponse> trsTransmitEvidenceAsync(trsTransmitEvidence request);

        [OperationContract(Action="", ReplyAction="*")]
        [XmlSerializerFormat(SupportFaults=true)]
        [return: MessageParameter(Name="return")]
        subroCaseLookupResponse subroCaseLookup(subroCaseLookup request);

        [OperationContract(Action="", ReplyAction="*")]
        Task<subroCaseLookupResponse> subroCaseLookupAsync(subroCaseLookup request);

        [OperationContract(Action="", ReplyAction="*")]
        [XmlSerializerFormat(SupportFaults=true)]
        [return: MessageParameter(Name="return")]
        arbEvidenceLookupResponse arbEvidenceLookup(arbEvidenceLookup request);

        [OperationContract(Action="", ReplyAction="*")]
        Task<arbEvidenceLookupResponse> arbEvidenceLookupAsync(arbEvidenceLookup request);

        [OperationContract(Action="", ReplyAction="*")]
        [XmlSerializerFormat(SupportFaults=true)]
        [return: MessageParameter(Name="return")]
        arbCaseLookupResponse arbCaseLookup(arbCaseLookup request);

        [OperationContract(Action="", ReplyAction="*")]
        Task<arbCaseLookupResponse> arbCaseLookupAsync(arbCaseLookup request);

        [OperationContract(Action="", ReplyAction="*")]
        [XmlSerializerFormat(SupportFaults=true)]
        [return: MessageParameter(Name="return")]
        settingsLookupResponse settingsLookup(settingsLookup request);

        [OperationContract(Action="", ReplyAction="*")]
        Task<settingsLookupResponse> settingsLookupAsync(settingsLookup request);

        [OperationContract(Action="", ReplyAction="*")]
        [XmlSerializerFormat(SupportFaults=true)]
        [return: MessageParameter(Name="return")]
        subroTransmitEvidenceResponse subroTransmitEvidence(subroTransmitEvidence request);

        [OperationContract(Action="", ReplyAction="*")]
        Task<subroTransmitEvidenceResponse> subroTransmitEvidenceAsync(subroTransmitEvidence request);

        [OperationContract(Action="", ReplyAction="*")]
        [XmlSerializerFormat(SupportFaults=true)]
        [return: MessageParameter(Name="return")]
        olfTransmitEvidenceResponse olfTransmitEvidence(olfTransmitEvidence request);

        [OperationContract(Action="", ReplyAction="*")]
        Task<olfTransmitEvidenceResponse> olfTransmitEvidenceAsync(olfTransmitEvidence request);
    }
}
