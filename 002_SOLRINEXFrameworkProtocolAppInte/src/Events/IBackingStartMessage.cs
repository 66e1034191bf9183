using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto.Interface;

namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events
{
    /// <summary>
    /// Session event that carries backing start data.
    /// </summary>
    public interface IBackingStartMessage : IUnitSessionMessage, ISessionEventMessage
    {
        IBackingStartData Data { get; }
    }
}
