/*
 * Describes a unit message for an alert zone occurrence. It identifies the zone, the alert group
 * and the zone database version, and carries a GPS location, a session serial number and a
 * correlation id from ICorrelationMessage.
 */
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.App.Interface.Messages.Service;

namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.AlertZones
{
    public interface IAlertZoneAlertOccurrenceMessage : IUnitMessage, ICorrelationMessage
    {
        short UnitSessionSN { get; }
        ushort ZoneId { get; }
        byte AlertGroup { get; }
        ushort DBVersion { get; }
        IGPSInfo Location { get; }
    }
}
