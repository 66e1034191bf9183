
namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto.Interface
{
    /// <summary>
    /// Payload of a Mobileye tampering report.
    /// </summary>
    public interface IMETamperingData : IUnitSessionData
    {
        byte MEStatus { get; }

        byte MEDeviceNumber { get; }

        byte MELowVisibility { get; }
    }
}
