/*
 * Driving message that adds the trip-start payload, ITripStartData, beside the inherited Data.
 */
using SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving
{
    public interface ITripStartMessage : IDrivingMessage
    {
        ITripStartData TripStartData { get; }
    }
}
