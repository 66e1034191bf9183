
namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto.Interface
{
    /// <summary>
    /// Payload of a whole backing event: the start data plus the peak and end locations.
    /// </summary>
    public interface IBackingData : IBackingStartData
    {
        Proto.LocationInfo MaxLocation { get; }

        Proto.LocationInfo EndLocation { get; }
    }
}
