/*
 * Unsafe-event message whose IPedestrianCollisionData payload is exposed through a property named
 * ForwardCollisionEventData. Take care with the name.
 */
using SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving
{
    public interface IPedestrianCollisionEventMessage : IUnsafeEventMessage
    {
        IPedestrianCollisionData ForwardCollisionEventData { get; }
    }
}
