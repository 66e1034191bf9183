/*
 * Unsafe-event message for the start of a session event. It exposes only ISessionEventStartData,
 * which has no location summary.
 */
using SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving
{
    public interface ISessionEventStartMessage : IUnsafeEventMessage
    {
        ISessionEventStartData SessionEventData { get; }
    }
}
