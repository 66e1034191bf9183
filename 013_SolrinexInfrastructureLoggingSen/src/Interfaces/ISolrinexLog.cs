/*
 * A log entry with settable severity, correlation id, tags and payload. Its time, process,
 * machine, application and OS facts are get-only, so callers cannot assign them through this
 * interface.
 */
using System;
using System.Collections.Generic;

namespace Solrinex.Infrastructure.Logging.Sending.Interfaces
{
    public interface ISolrinexLog
    {
        DateTime UtcTime { get; }

        Enums.LogSeverity Severity { get; set; }

        Guid? CorrelationId { get; set; }

        string ProcessName { get; }

        string ThreadUserName { get; }

        string MachineName { get; }

        string ApplicationName { get; }

        bool Is64BitProcess { get; }

        string OsPlatform { get; }

        string OsVersion { get; }

        bool OsIs64Bit { get;  }

        IList<string> Tags { get; set; }

        ISolrinexLogData Data { get; set; }
    }
}
