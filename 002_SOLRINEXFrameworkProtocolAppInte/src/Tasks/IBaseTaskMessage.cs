/*
 * Shared, all-settable fields of unit task messages: a Guid task id, its TaskType and a 16-bit
 * completed-packet count.
 */
using System;
using SOLRINEX.Framework.Protocol.App.Interface.Message;

namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Tasks
{
    public interface IBaseTaskMessage : IUnitMessage
    {
        Guid TaskId { get; set; }
        TaskType TaskType { get; set; }
        Int16 PacketsCompleted { get; set; }
    } 
}
