using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto.Interface;

namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events
{
    /// <summary>
    /// Session event that carries Mobileye lane departure data.
    /// </summary>
    public interface IMELaneDepartureMessage : IUnitSessionMessage, ISessionEventMessage
    {
        IMELaneDepartureData Data { get; }
    }
}
