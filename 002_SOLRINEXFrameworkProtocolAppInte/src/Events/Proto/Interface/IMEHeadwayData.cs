/*
 * Headway payload adding severity, minimum and average headway, duration, average speed, start and
 * end locations, and the Mobileye device number and visibility byte to the session fields.
 */
using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Maneuver;

namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto.Interface
{
    /// <summary>
    /// Payload of a Mobileye headway (following distance) event.
    /// </summary>
    public interface IMEHeadwayData : IUnitSessionData
    {
        ManoeuvreSeverity Severity { get; }

        byte HeadwayMin { get; }

        short HeadwayAvg { get; }

        ushort EventDuration { get; }

        byte SpeedAvg { get; }

        /// <summary>
        /// Sits beside the Location inherited from IUnitSessionData.
        /// </summary>
        Proto.LocationInfo StartLocation { get; }

        Proto.LocationInfo EndLocation { get; }

        byte MEDeviceNumber { get; }

        byte MELowVisibility { get; }
    }
}
