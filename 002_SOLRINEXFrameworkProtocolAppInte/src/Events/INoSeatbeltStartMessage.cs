using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto.Interface;

namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events
{
    /// <summary>
    /// Session event that carries the session data of a no-seatbelt start.
    /// </summary>
    public interface INoSeatbeltStartMessage : IUnitSessionMessage, ISessionEventMessage
    {
        IUnitSessionData Data { get; }
    }
}
