namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto
{
    /// <summary>
    /// Start of a no-seatbelt session.
    /// </summary>
    public interface INoSeatbeltStartData : ISessionEventStartData
    {
    }
}
