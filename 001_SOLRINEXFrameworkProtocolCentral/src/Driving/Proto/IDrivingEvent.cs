/*
 * Common payload contract for every driving event. It ties vehicle, driver, organizational unit,
 * trip and GPS reading together with received and event timestamps.
 */
using System;
using SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto.Data;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto
{
    public interface IDrivingEvent
    {
        Vehicle Vehicle { get; set; }
        Driver Driver { get; set; }
        OrganizationalUnit Ou { get; set; }
        Trip Trip { get; set; }
        GpsReading Location { get; set; }
        DateTime ReceivedTime { get; set; }
        DateTime EventTime { get; set; }
        /// <summary>
        /// This member has only a getter, unlike the other timestamps, so callers cannot assign it
        /// through this interface.
        /// </summary>
        DateTime TripStartTime { get; }

        bool IsValid { get; set; }

        bool ContainsLocation(GpsReading location);

        IDrivingEvent GetClearLocationData();
    }
}
