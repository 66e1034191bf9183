/*
 * Speed violation message contract that adds read-only fleet speed data, exposed under the name
 * LandmarkFleetSpeedData.
 */
using SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving
{
    public interface ILandmarkFleetSpeedViolationMessage : ISpeedViolationBaseMessage
    {
        IFleetSpeedData LandmarkFleetSpeedData { get; }
    }
}
