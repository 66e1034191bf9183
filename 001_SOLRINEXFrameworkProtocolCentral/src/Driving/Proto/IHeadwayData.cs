/*
 * Headway event data. The minimum and average headway, the average speed and the start and end
 * locations are all read-only.
 */
using SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto.Data;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto
{
    public interface IHeadwayData : IMobilEyeEventData
    {
        double HeadwayMin { get; }
        double HeadwayAvg { get; }
        byte SpeedAvg { get; }

        GpsReading EndLocation { get; }
        GpsReading StartLocation { get; }

        /// <summary>
        /// Unlike the other members of this interface, the duration is settable. It is stored as
        /// whole seconds.
        /// </summary>
        int DurationInSeconds { get; set; }
    }
}
