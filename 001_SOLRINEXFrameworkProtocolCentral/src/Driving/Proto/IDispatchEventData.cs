/*
 * Driving event that carries a settable DispatchInfoData block on top of the common vehicle,
 * driver, trip and location fields.
 */
using SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto.Data;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto
{
    public interface IDispatchEventData : IDrivingEvent
    {
        DispatchInfoData DispatchInfo { get; set; }
    }
}
