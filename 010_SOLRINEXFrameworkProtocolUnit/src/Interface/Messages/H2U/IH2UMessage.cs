using SOLRINEX.Framework.Protocol.Unit.Interface.Message;

namespace SOLRINEX.Framework.Protocol.Unit.Interface.Messages.H2U {
    /// <summary>
    /// Common contract for every host-to-unit message, built on the modifiable unit message
    /// contract (009 TrafficLog logs these as outbound).
    /// </summary>
    public interface IH2UMessage : IBaseUnitModifierMessage {}
}
