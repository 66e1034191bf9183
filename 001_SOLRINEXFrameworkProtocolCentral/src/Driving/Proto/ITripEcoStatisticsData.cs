/*
 * Eco statistics for one trip session. It holds integer acceleration and speed metrics, GPS sample
 * counts, session bounds and fuel figures, all of them settable.
 */
using System;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto
{
    public interface ITripEcoStatisticsData : IDrivingEvent
    {
        int VarAccX { get; set; }
        int XNegAcc { get; set; }
        int PercentTimeInEcoSpeed { get; set; }
        int PercentTimeInXNegAcc { get; set; }
        int ValidGPSSamples { get; set; }
        int AvgSpeed { get; set; }
        int VarSpeed { get; set; }
        int MaxSpeed { get; set; }
        long AccSampleRate { get; set; }
        /// <summary>
        /// Links these statistics to a central session. ITripSummaryData has a CentralSessionId of
        /// the same type.
        /// </summary>
        long CentralSessionId { get; set; }

        /// <summary>
        /// These session bounds are separate from the inherited EventTime and TripStartTime.
        /// </summary>
        DateTime TripSessionStartTime { get; set; }
        DateTime TripSessionEndTime { get; set; }

        double KMsPerLiter { get; set; }
        double LitersUsed { get; set; }
    }
}
