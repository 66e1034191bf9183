namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events
{
    /// <summary>
    /// Marks a unit event reported within a unit session.
    /// </summary>
    public interface ISessionEventMessage
    {
    }
}
