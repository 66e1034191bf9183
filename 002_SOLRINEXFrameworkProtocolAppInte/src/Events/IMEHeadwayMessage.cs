using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto.Interface;

namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events
{
    /// <summary>
    /// Session event that carries Mobileye headway data.
    /// </summary>
    public interface IMEHeadwayMessage : IUnitSessionMessage, ISessionEventMessage
    {
        IMEHeadwayData Data { get; }
    }
}
