/*
 * Whole-trip summary. It bundles the start, end and eco-statistics records under one central
 * session id.
 */
using System;
using SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto.Data;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto
{
    public interface ITripSummaryData : IDrivingEvent
    {
        long CentralSessionId { get; set; }

        /// <summary>
        /// These distance, time and duration members are read-only. Implementations supply them,
        /// since callers can set only the three records below and the session id.
        /// </summary>
        double DistanceKm { get;}
        double DistanceMiles { get;}
        DateTime EndTime { get;}
        DateTime StartTime { get; }

        TimeSpan Duration { get; }

        TripEcoStatisticsData EcoStatistics { get; set; }
        TripEndData EndData { get; set; }
        TripStartData StartData { get; set; }
    }
}
