/*
 * Unit session event message whose payload is an ILiveIdlingStatusData record;
 * LiveIdlingStatusData implements it with a duration and a serial number.
 */
using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto.Interface;

namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events
{
    public interface ILiveIdlingStatusMessage : IUnitSessionMessage, ISessionEventMessage
    {
        ILiveIdlingStatusData Data { get; }
    }
}
