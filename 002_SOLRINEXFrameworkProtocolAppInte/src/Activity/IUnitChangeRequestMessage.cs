namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Activity
{
    /// <summary>
    /// A request to change an activity setting (alert zones, driver keys) of one unit.
    /// </summary>
    public interface IUnitChangeRequestMessage : IUnitMessage
    {
    }
}
