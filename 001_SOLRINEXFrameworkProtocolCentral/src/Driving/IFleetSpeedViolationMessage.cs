/*
 * Speed-violation message that exposes the completed fleet-speed payload, IFleetSpeedData, on top
 * of ISpeedViolationBaseMessage.
 */
using SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving
{
    public interface IFleetSpeedViolationMessage : ISpeedViolationBaseMessage
    {
        IFleetSpeedData FleetSpeedData { get; }
    }
}
