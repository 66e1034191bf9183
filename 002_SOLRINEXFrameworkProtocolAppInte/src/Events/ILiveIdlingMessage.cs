/*
 * Unit session event message whose payload is an ILiveIdlingData record holding the idling
 * duration, serial number, status and location.
 */
using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto.Interface;

namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events
{
    public interface ILiveIdlingMessage : IUnitSessionMessage, ISessionEventMessage
    {
        ILiveIdlingData Data { get; }
    }
}
