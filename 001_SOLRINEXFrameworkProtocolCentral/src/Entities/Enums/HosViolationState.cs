using System.Runtime.Serialization;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Entities.Enums
{
    /// <summary>
    /// Numbering starts at 1, so 0 is not a defined state.
    /// </summary>
    [DataContract]
    public enum HosViolationState
    {
        /// <summary>
        /// we are aware that soon the driver will violate Hos limits.
        /// </summary>
        [EnumMember] AtRisk = 1,


        /// <summary>
        /// we are absolutely sure driver is violating Hos limits.
        /// </summary>
        [EnumMember] Violating
    }
}
