/*
 * Completed session-event data. It adds settable start, maximum and end locations and the maximum
 * speed as read-only km/h and mph values.
 */
using SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto.Data;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto
{
    public interface ISessionEventData : ISessionEventStartData
    {
        GpsReading StartLocation { get; set; }
        GpsReading MaxLocation { get; set; }
        GpsReading EndLocation { get; set; }

        double MaxSpeedKmh { get; }
        double MaxSpeedMph { get; }
    }
}
