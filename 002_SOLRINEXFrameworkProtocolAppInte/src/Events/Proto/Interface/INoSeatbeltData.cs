
namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto.Interface
{
    /// <summary>
    /// Payload of a drive without seatbelt: the session location is the start, plus the peak and end locations.
    /// </summary>
    public interface INoSeatbeltData : IUnitSessionData
    {
        Proto.LocationInfo MaxLocation { get; }

        Proto.LocationInfo EndLocation { get; }
    }
}
