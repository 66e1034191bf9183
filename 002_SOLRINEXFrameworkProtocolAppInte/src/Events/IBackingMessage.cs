using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto.Interface;

namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events
{
    /// <summary>
    /// Session event that carries backing data.
    /// </summary>
    public interface IBackingMessage : IUnitSessionMessage, ISessionEventMessage
    {
        IBackingData Data { get; }
    }
}
