using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto.Interface;

namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events
{
    /// <summary>
    /// Session event that carries Mobileye pedestrian collision data.
    /// </summary>
    public interface IMEPedestrianCollisionMessage : IUnitSessionMessage, ISessionEventMessage
    {
        IMEPedestrianCollisionData Data { get; }
    }
}
