/*
 * Adds a settable location and a raw status byte to the shared idling duration and serial number.
 */
namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto.Interface
{
    public interface ILiveIdlingData : ILiveIdlingDataBase
    {
        Proto.LocationInfo Location { get; set; }
        byte LiveIdlingStatus { get; set; }
    }
}
