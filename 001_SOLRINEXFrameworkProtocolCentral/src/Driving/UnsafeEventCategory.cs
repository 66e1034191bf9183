/*
 * Byte-sized category of an unsafe event. None is 0, and the values from 1 to 9 are contiguous.
 */
using SOLRINEX.Framework.Protocol.Central.Interface.Messages.Entities.Enums;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving
{
    /// <summary>
    /// The numbers differ from UnsafeEventType, so do not cast between the two enums.
    /// </summary>
    public enum UnsafeEventCategory : byte
    {
        None = 0,

        Braking = 1,
        Speed = 2,
        LaneHandling = 3,
        Acceleration = 4,
        CornerHandling = 5,
        NoSeatbelt = 6,
        Backing = 7,
        PedestrianCollision = 8,

        SessionEvent = 9,
    }
}
