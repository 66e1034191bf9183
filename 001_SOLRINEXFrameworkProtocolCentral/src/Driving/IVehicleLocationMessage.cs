/*
 * Driving message for a location report. LocationData has the same IDrivingEvent type as the
 * inherited Data, so it adds no new payload type.
 */
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto;
using SOLRINEX.Framework.Protocol.Central.Interface.Message;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving
{
    public interface IVehicleLocationMessage : IDrivingMessage
    {
        IDrivingEvent LocationData { get; }
    }
}
