/*
 * Update variant that adds the previous geofence data beside GeoFenceData.
 */
namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Entities
{
    public interface IGeoFenceUpdateMessage : IGeoFenceMessage
    {
        IGeoFenceData OldData { get; }
    }
}
