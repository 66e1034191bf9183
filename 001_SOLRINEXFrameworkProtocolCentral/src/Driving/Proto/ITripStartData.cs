/*
 * Start-of-trip event. It has an event id, the start time, the speed in km with a read-only mph
 * value, and a TripStartInternalsData block.
 */
using System;
using SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto.Data;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto
{
    public interface ITripStartData : IDrivingEvent
    {
        long EventId { get; set; }
        DateTime StartTime { get; set; }
        double SpeedKmh { get; set; }
        double SpeedMph { get; }

        TripStartInternalsData TripStartInternals { get; set; }
    }
}
