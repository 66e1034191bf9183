/*
 * Task status message: it adds a total packet count and a TaskStatus beside the inherited
 * completed-packet count, and it also declares TaskType.
 */
using System;
using SOLRINEX.Framework.Protocol.App.Interface.Message;

namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Tasks
{
    public interface ITaskStatusMessage : IBaseTaskMessage
    {
        Int16 TaskTotalPackets { get; set; }
        TaskStatus TaskStatus { get; set; }
    }
    /// <summary>
    /// Pending is 0, so a status that was never assigned reads as Pending.
    /// </summary>
    public enum TaskStatus
    {
        Pending = 0,
        Completed = 1,
        InProgress = 2,
        Canceled = 3,
        Aborted = 4,
        CancelPending = 5,
        DownloadCompleted = 6
    }

    /// <summary>
    /// Backed by short; Unknown is 0, so an unset task type reads as Unknown.
    /// </summary>
    public enum TaskType : short
    {
        Unknown = 0,
        V5SoftwareUpgrade = 1,
        V6SoftwareUpgrade = 2,
        V5Profile = 3,
        V6Profile = 4,
        GetParameter = 5,
        SetParameter = 6,
        Command = 7
    }
}
