/*
 * Unsafe-event message that exposes IUForwardCollisionData through a property with the same name
 * as the one in IForwardCollisionEventMessage.
 */
using SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving
{
    public interface IUForwardCollisionEventMessage : IUnsafeEventMessage
    {
        IUForwardCollisionData ForwardCollisionEventData { get; }
    }
}
