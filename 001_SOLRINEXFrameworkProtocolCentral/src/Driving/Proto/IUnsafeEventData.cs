/*
 * Common fields of every unsafe event: id, type, category, severity, start and end times and
 * speeds, and an EventInternalsData block.
 */
using System;
using SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto.Data;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto
{
    public interface IUnsafeEventData : IDrivingEvent
    {
        Int64 EventId { get; set; }
        UnsafeEventType EventType { get; set; }
        UnsafeEventCategory EventCategory { get; set; }
        UnsafeEventSeverity Severity { get; set; }

        DateTime StartTime { get; set; }
        DateTime EndTime { get; set; }

        /// <summary>
        /// The speeds are set in km/h. Each matching mph member has only a getter.
        /// </summary>
        double StartSpeedKmh { get; set; }
        double StartSpeedMph { get; }

        double EndSpeedKmh { get; set; }
        double EndSpeedMph { get; }

        /// <summary>
        /// SpeedKmh, SpeedMph and Duration have no setters, so callers cannot assign them. Set
        /// StartTime and EndTime, and the start and end speeds, instead.
        /// </summary>
        double SpeedKmh { get; }
        double SpeedMph { get; }
       
        TimeSpan Duration { get; }

        EventInternalsData EventInternals { get; set; }
    }
}
