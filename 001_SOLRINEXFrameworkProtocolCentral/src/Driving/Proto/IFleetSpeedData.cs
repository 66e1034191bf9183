namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto
{
    /// <summary>
    /// Fleet speed violation: driving above the speed limit set for the fleet.
    /// </summary>
    public interface IFleetSpeedData : ISpeedingData
    {
    }
}
