/*
 * Byte-sized type of an unsafe event. The values run from 0 to 6, then jump to 30, 31 and 32.
 */
namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving
{
    public enum UnsafeEventType : byte
    {
        None = 0,

        Acceleration = 1,
        Braking = 2,
        LaneHandling = 3,
        Turning = 4,
        FleetSpeedViolation = 5,
        PostedSpeedViolation = 6,

        NoSeatbelt = 30,
        Backing = 31,
        MobilEye = 32,
    }
}
