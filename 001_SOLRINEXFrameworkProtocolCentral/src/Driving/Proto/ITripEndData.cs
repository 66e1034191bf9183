/*
 * End-of-trip event. It has a settable event id, the distance in km with a read-only miles value,
 * the end time, and a TripEndInternalsData block.
 */
using System;
using SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto.Data;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto
{
    public interface ITripEndData : IDrivingEvent
    {
        long EventId { get; set; }
       
        double DistanceKm { get; set; }
        double DistanceMiles { get; }
        DateTime EndTime { get; set; }

        TripEndInternalsData TripEndInternals { get; set; }
    }
}
