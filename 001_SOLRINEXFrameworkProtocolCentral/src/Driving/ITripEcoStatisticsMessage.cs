/*
 * Driving message that adds the per-trip eco statistics payload, ITripEcoStatisticsData, beside
 * the inherited Data.
 */
using SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving
{
    public interface ITripEcoStatisticsMessage : IDrivingMessage
    {
        ITripEcoStatisticsData TripEcoStatisticsData { get; }
    }
}
