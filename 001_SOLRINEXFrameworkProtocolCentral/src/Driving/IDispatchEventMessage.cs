/*
 * Driving message that adds a dispatch-specific IDispatchEventData view beside the inherited
 * generic Data event.
 */
using SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving
{
    public interface IDispatchEventMessage : IDrivingMessage
    {
        IDispatchEventData DispatchEventData { get; }
    }
}
