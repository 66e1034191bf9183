using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto.Interface;

namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events
{
    /// <summary>
    /// Session event that carries Mobileye tampering data.
    /// </summary>
    public interface IMETamperingMessage : IUnitSessionMessage, ISessionEventMessage
    {
        IMETamperingData Data { get; }
    }
}
