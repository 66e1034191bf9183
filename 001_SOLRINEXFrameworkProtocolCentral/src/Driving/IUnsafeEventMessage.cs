/*
 * Intermediate driving message for unsafe events. It exposes IUnsafeEventData and is the base of
 * the collision, headway, lane and session messages.
 */
using SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving
{
    public interface IUnsafeEventMessage : IDrivingMessage
    {
        IUnsafeEventData UnsafeEventData { get; }
    }
}
