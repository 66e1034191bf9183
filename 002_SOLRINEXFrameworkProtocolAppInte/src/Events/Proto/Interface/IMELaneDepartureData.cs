
namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto.Interface
{
    /// <summary>
    /// Payload of a Mobileye lane departure warning.
    /// </summary>
    public interface IMELaneDepartureData : IUnitSessionData
    {
        RightLeftType Direction { get; }

        byte MESpeedKmh { get; }

        byte MEDeviceNumber { get; }

        byte MELowVisibility { get; }
    }
}
