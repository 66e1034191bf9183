/*
 * Unit session event message whose payload is IVideoRecordData, with a driver key, a correlation
 * id and a location; VideoRecordButtonData implements that payload.
 */
using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto.Interface;

namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events
{
    public interface IVideoRecordButtonMessage : IUnitSessionMessage, ISessionEventMessage
    {
        IVideoRecordData Data { get; }
    }
}
