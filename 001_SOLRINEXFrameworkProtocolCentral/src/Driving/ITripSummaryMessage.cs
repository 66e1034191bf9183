/*
 * Driving message that adds the trip-summary payload, ITripSummaryData, beside the inherited Data.
 */
using SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving
{
    public interface ITripSummaryMessage : IDrivingMessage
    {
        ITripSummaryData TripSummaryData { get; }
    }
}
