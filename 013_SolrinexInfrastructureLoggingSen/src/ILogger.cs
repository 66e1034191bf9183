/*
 * Logging contract for application code. SendLogMessage takes a prebuilt entry, and the per-level
 * shortcuts take a message, an optional property map and a correlation id. Each shortcut is
 * repeated in an overload that also takes tags.
 */
using System;
using System.Collections.Generic;
using Solrinex.Infrastructure.Logging.Sending.Enums;
using System.Diagnostics.CodeAnalysis;
using Solrinex.Infrastructure.Logging.Sending.Interfaces;

namespace Solrinex.Infrastructure.Logging.Sending
{
    public interface ILogger
    {
        void SendLogMessage(ISolrinexLog log);   //Asynch method with the ISolrinexLog log item as a parameter

        void LogDebug(string message, Dictionary<string, string> additionalProperties = null, Guid? correlationId = default);
        void LogInfo(string message, Dictionary<string, string> additionalProperties = null, Guid? correlationId = default);
        void LogWarning(string message, Dictionary<string, string> additionalProperties = null, Guid? correlationId = default);
        void LogError(string message, Dictionary<string, string> additionalProperties = null, Guid? correlationId = default);
        void LogCritical(string message, Dictionary<string, string> additionalProperties = null, Guid? correlationId = default);
        /// <summary>
        /// Exceptions default to Critical severity unless the caller passes another, and the
        /// message is optional.
        /// </summary>
        void LogException(Exception ex, string message = null, LogSeverity severity = LogSeverity.Critical, Dictionary<string, string> additionalProperties = null, Guid? correlationId = default);
        void Log(string message, LogSeverity severity, Dictionary<string, string> additionalProperties = null, Guid? correlationId = default);
        /// <summary>
        /// A bare null as the second argument, such as LogDebug("m", null), matches both this
        /// overload and the one without tags, so it does not compile; name or cast the argument.
        /// </summary>
        void LogDebug(string message, IList<string> tags, Dictionary<string, string> additionalProperties = null, Guid? correlationId = default);
        void LogInfo(string message, IList<string> tags, Dictionary<string, string> additionalProperties = null, Guid? correlationId = default);
        void LogWarning(string message, IList<string> tags, Dictionary<string, string> additionalProperties = null, Guid? correlationId = default);
        void LogError(string message, IList<string> tags, Dictionary<string, string> additionalProperties = null, Guid? correlationId = default);
        void LogCritical(string message, IList<string> tags, Dictionary<string, string> additionalProperties = null, Guid? correlationId = default);
        /// <summary>
        /// The same ambiguity applies to LogException(ex, null), which fits both the message
        /// overload and the tags overload.
        /// </summary>
        void LogException(Exception ex, IList<string> tags, string message = null, LogSeverity severity = LogSeverity.Critical, Dictionary<string, string> additionalProperties = null, Guid? correlationId = default);
        void Log(string message, LogSeverity severity, IList<string> tags, Dictionary<string, string> additionalProperties = null, Guid? correlationId = default);



    }
}
