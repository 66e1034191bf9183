using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto.Interface;

namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events
{
    /// <summary>
    /// Session event that carries Mobileye forward collision data.
    /// </summary>
    public interface IMEForwardCollisionMessage : IUnitSessionMessage, ISessionEventMessage
    {
        IMEForwardCollisionData Data { get; }
    }
}
