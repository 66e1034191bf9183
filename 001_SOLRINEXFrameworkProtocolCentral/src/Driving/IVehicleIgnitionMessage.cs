/*
 * Driving message that adds ignition details, IVehicleIgnitionData, which holds the ignition time
 * and engine state, beside Data.
 */
using SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving
{
    public interface IVehicleIgnitionMessage : IDrivingMessage
    {
        IVehicleIgnitionData IgnitionData { get; }
    }
}
