
namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto.Interface
{
    /// <summary>
    /// Payload of a drive above the posted speed limit.
    /// </summary>
    public interface IPostedSpeedData : IUnitSessionData
    {
        Proto.LocationInfo StartLocation { get; }

        Proto.LocationInfo MaxLocation { get; }

        Proto.LocationInfo EndLocation { get; }

        double SpeedLimitKmh { get; }

        SpeedLimitType LimitType { get; }
    }
}
