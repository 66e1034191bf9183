/*
 * Builds the plain log entry, a SolrinexLog wrapping SolrinexLogData. It is the base whose
 * CreateSolrinexLogEntry the correlation, web and WCF details classes override.
 */
using System;
using System.Collections.Generic;
using Solrinex.Infrastructure.Logging.Sending.Entities.Data;
using Solrinex.Infrastructure.Logging.Sending.Entities.Logs;
using Solrinex.Infrastructure.Logging.Sending.Enums;
using System.Diagnostics.CodeAnalysis;
using Solrinex.Infrastructure.Logging.Sending.Interfaces;

namespace Solrinex.Infrastructure.Logging.Sending.AppLogDetails
{
    public class AppLogDetailsBase
    {
        internal virtual ISolrinexLog CreateSolrinexLogEntry(string message, LogSeverity severity, Guid? correlationId = default, Dictionary<string, string> additionalProperties = null, IList<string> tags = null)
        {
            // A null message becomes an empty string and null additional properties become an
            // empty map, so readers of Data need no null checks. Tags stay null when not given.
            var solrinexLog = new SolrinexLog<SolrinexLogData>()
            {
                Severity = severity,
                CorrelationId = correlationId ?? default(Guid?),
                Tags = tags,
                Data = new SolrinexLogData()
                {
                    Message = message ?? string.Empty,
                    AdditionalProperties = additionalProperties ?? new Dictionary<string, string>()
                }
            };
            return solrinexLog;
        }
    }
}
