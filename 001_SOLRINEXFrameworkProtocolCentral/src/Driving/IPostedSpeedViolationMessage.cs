/*
 * Speed-violation message that exposes the completed posted-speed payload, IPostedSpeedData, on
 * top of ISpeedViolationBaseMessage.
 */
using SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving
{
    public interface IPostedSpeedViolationMessage : ISpeedViolationBaseMessage
    {
        IPostedSpeedData PostedSpeedData { get; }
    }
}
