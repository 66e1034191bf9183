namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Activity
{
    /// <summary>
    /// State of an activity change request; None and InProgress are the only states not yet
    /// complete.
    /// </summary>
    public enum ActivityChangeStatus
    {
        None,
        InProgress,
        Completed,
        Canceled,
        Duplicate,
        Faulted,
        Overridden
    }
}
