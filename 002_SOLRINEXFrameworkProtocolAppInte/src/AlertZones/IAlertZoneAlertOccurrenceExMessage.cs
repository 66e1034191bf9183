/*
 * Extends the alert zone occurrence message with the zone heading, the zone radius and a distance
 * to the zone center, each an unsigned 16-bit value.
 */
using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.AlertZones;

namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.AlertZones
{
    public interface IAlertZoneAlertOccurrenceExMessage : IAlertZoneAlertOccurrenceMessage
    {
        ushort ZoneHeading { get; }
        ushort ZoneRadius { get; }
        ushort DistanceToCenter { get; }
    }
}
