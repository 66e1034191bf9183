/*
 * Speeding data for a violation span. It holds the sampled GPS readings with their start, end and
 * maximum points, and the peak speed in km/h and mph.
 */
using SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto.Data;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto
{
    public interface ISpeedingData : IUnsafeEventData
    {
        GpsReading[] Locations { get; }
        GpsReading StartLocation { get; }
        GpsReading EndLocation { get; }
        GpsReading MaxLocation { get; }

        double MaxSpeedKmh { get; }
        double MaxSpeedMph { get; }

        /// <summary>
        /// The limit is set only in km/h. SpeedLimitMph has no setter.
        /// </summary>
        double SpeedLimitKmh { get; set; }
        double SpeedLimitMph { get; }
    }
}
