using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto.Interface;

namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events
{
    /// <summary>
    /// Session event that carries no-seatbelt data.
    /// </summary>
    public interface INoSeatbeltMessage : IUnitSessionMessage, ISessionEventMessage
    {
        INoSeatbeltData Data { get; }
    }
}
