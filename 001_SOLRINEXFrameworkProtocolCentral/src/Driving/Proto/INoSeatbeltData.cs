namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto
{
    /// <summary>
    /// Completed no-seatbelt session with its start, fastest and end readings.
    /// </summary>
    public interface INoSeatbeltData : ISessionEventData
    {
    }
}
