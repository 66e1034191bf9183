/*
 * Geofence message that exposes an IGeoFenceData. Unlike IOuMessage, it does not extend
 * IEntityMessage.
 */
namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Entities
{
    public interface IGeoFenceMessage
    {
        IGeoFenceData GeoFenceData { get; }
    }
}
