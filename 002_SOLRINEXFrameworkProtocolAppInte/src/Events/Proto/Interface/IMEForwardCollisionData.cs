
namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto.Interface
{
    /// <summary>
    /// Payload of a Mobileye forward collision warning.
    /// </summary>
    public interface IMEForwardCollisionData : IUnitSessionData
    {
        byte MESpeedKmh { get; }

        byte MEDeviceNumber { get; }

        byte MELowVisibility { get; }
    }
}
