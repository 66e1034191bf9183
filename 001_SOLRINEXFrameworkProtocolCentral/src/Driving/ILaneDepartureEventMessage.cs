/*
 * Unsafe-event message that adds lane-departure details, ILaneDepartureData, including the
 * departure direction, to the inherited properties.
 */
using SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving
{
    public interface ILaneDepartureEventMessage : IUnsafeEventMessage
    {
        ILaneDepartureData LaneDepartureEventData { get; }
    }
}
