using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Central.Interface.Message;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.GeoData
{
    /// <summary>
    /// GeoService event message interface.
    /// </summary>
    public interface IGeoServiceMessage : ICentralMessage, IBulkMemberMessage
    {
        /// <summary>
        /// geo service event payload
        /// </summary>
        IGeoServiceData GeoServiceData { get; } 
    }
}
