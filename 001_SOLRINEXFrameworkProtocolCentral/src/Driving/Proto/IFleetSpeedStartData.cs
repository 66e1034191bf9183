/*
 * Start of a fleet-speed violation. The limit is set in km/h, and SpeedLimitMph is read-only.
 */
namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto
{
    public interface IFleetSpeedStartData : IUnsafeEventData
    {
        double SpeedLimitKmh { get; set; }
        double SpeedLimitMph { get; }
    }
}
