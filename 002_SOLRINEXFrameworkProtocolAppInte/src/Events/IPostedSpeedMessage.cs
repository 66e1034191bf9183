using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto.Interface;

namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events
{
    /// <summary>
    /// Session event that carries posted speed data.
    /// </summary>
    public interface IPostedSpeedMessage : IUnitSessionMessage, ISessionEventMessage
    {
        IPostedSpeedData Data { get; }
    }
}
