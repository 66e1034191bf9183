/*
 * Unsafe-event message for a completed session event. It exposes ISessionEventData with its start,
 * maximum and end locations.
 */
using SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving
{
    public interface ISessionEventMessage : IUnsafeEventMessage
    {
        ISessionEventData SessionEventData { get; }
    }
}
