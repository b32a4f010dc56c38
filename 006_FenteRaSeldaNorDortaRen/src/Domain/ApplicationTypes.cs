using System.ComponentModel;
using System.Xml.Serialization;

namespace FenteRa.SeldaNor.DortaRen.Domain
{
    /// <summary>
    /// Represents a specific domain within the AF application.
    /// </summary>
    public enum ApplicationDomain
    {
        /// <summary>The claim domain.</summary>
        [Description("Claim Domain")]
        CLAIM,

        /// <summary>Unknown domain.</summary>
        UNKNOWN
    }

    /// <summary>
    /// Represents a subdomain within a specific domain of the AF application.
    /// </summary>
    public enum ApplicationSubDomain
    {
        /// <summary>The airing.</summary>
        [Description("Airing")]
        AIRING,

        /// <summary>The TRS.</summary>
        [Description("TRS Tactics Evaluator")]
        TRS,

        /// <summary>The Subrogation.</summary>
        [Description("Subrogation Manager")]
        SUBROGATION,

        /// <summary>The arb forums.</summary>
        [Description("FenteRa")]
        ARB_FORUMS,

        /// <summary>Unknown subdomain.</summary>
        UNKNOWN
    }
}
