/*
 * Speed-violation message for the start of a fleet-speed violation. It exposes
 * IFleetSpeedStartData, which carries the speed limit.
 */
using SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving
{
    public interface IFleetSpeedViolationStartMessage : ISpeedViolationBaseMessage
    {
        IFleetSpeedStartData FleetSpeedStartData { get; }
    }
}
