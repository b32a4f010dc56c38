/*
 * Enumerations for the domain types. DocumentReceivedType carries Description texts that
 * DeclaredEvidenceItem both shows and parses back into enum values.
 */
using System.ComponentModel;

namespace FenteRa.SeldaNor.DortaRen.Domain
{
    // Declared Evidence Type.
    public enum DocumentReceivedType
    {
       /// <summary>
       /// Keep these texts unique: parsing returns the first member whose text matches.
       /// </summary>
       [Description("No")]No, 
       [Description("In Progress")]InProgress, 
       [Description("Yes")] Yes, 
        [Description("Unknown Status")]Unknown
    }

    public enum MemberType
    {
        LEGACY, TRS
    }

    public enum CaseReferenceType
    {
        CLAIMNUM, 
        DOCKETNUM,
        AFCASEID 
    }

    public enum ApplicationDomain
    {
        UNKNOWN,
        SUBROGATION,
        ARBITRATION
    }

    public enum ApplicationSubDomain
    {
        UNKNOWN,
        LEGACY,
        TRS,
        ATTACHMENT
    }

    public enum ApplicationType
    {
        UNKNOWN,
        AFPRINT_CLASSIC,
        AFPRINT_MULTISELECT,
        GARVERIA
    }
}
