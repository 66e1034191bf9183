/*
 * Carries a service trigger request: an info string, a Force flag, the trigger time, frame and
 * report start and end times, and limits on parallel runs, tagged with its TriggerSource.
 */
using System;
using SOLRINEX.Framework.Protocol.Central.Interface.Messages.Entities.Enums;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Entities.Proto
{
    public interface IServiceTriggerData
    {
        TriggerSource TriggerSource { get; set; }
        string Info { get; set; }
        bool Force { get; set; }
        DateTime Time { get; set; }
        DateTime FrameStartTime { get; set; }
        DateTime FrameEndTime { get; set; }
        DateTime ReportStartTime { get; set; }
        DateTime ReportEndTime { get; set; }
        /// <summary>
        /// Both parallel limits are short, so values above 32767 cannot be stored.
        /// </summary>
        short MaxParallelExecutions { get; set; }
        short MinParallelExecutionDelay { get; set; }
    }
}
