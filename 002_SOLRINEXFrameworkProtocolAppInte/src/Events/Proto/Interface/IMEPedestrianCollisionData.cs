
namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto.Interface
{
    /// <summary>
    /// Payload of a Mobileye pedestrian collision warning.
    /// </summary>
    public interface IMEPedestrianCollisionData : IUnitSessionData
    {
        byte MESpeedKmh { get; }

        byte MEDeviceNumber { get; }

        byte MELowVisibility { get; }
    }
}
