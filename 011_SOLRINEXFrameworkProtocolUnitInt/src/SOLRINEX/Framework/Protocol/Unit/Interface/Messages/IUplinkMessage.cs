namespace SOLRINEX.Framework.Protocol.Unit.Interface.Messages
{
    /// <summary>
    /// Marks a message that a unit sends up to the host (v6 firmware parameter report).
    /// </summary>
    public interface IUplinkMessage
    {
    }
}
