/*
 * Describes a unit message with the alert zone system's active flag and status bitmap as raw
 * bytes, plus a session serial number, a GPS location and a correlation id.
 */
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.App.Interface.Messages.Service;

namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.AlertZones
{
    public interface IAlertZoneStatusMessage : IUnitMessage, ICorrelationMessage
    {
        short UnitSessionSN { get; }
        byte SystemActive { get; }
        byte SystemStatusBitmap { get; }
        IGPSInfo Location { get; }
    }
}
