/*
 * Pedestrian-collision data that adds a byte speed in km/h.
 */
namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto
{
    public interface IPedestrianCollisionData : IMobilEyeEventData
    {
        byte MESpeedKmh { get; }
    }
}
