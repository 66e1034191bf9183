/*
 * Unsafe-event message that adds forward-collision details, IForwardCollisionData, to the
 * inherited UnsafeEventData and Data properties.
 */
using SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving
{
    public interface IForwardCollisionEventMessage : IUnsafeEventMessage
    {
        IForwardCollisionData ForwardCollisionEventData { get;  }
    }
}
