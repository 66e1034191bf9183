namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Tasks
{
    /// <summary>
    /// Asks the unit to cancel the task named by TaskId.
    /// </summary>
    public interface ICancelTaskMessage : IBaseTaskMessage
    {
    }
}
