/*
 * Log details for a web request. The UserId, Username, Ip, RequestUrl and UserAgent values set on
 * the object are copied into a SolrinexLogWebData payload for each entry it creates.
 */
using System;
using System.Collections.Generic;
using Solrinex.Infrastructure.Logging.Sending.Entities.Data;
using Solrinex.Infrastructure.Logging.Sending.Entities.Logs;
using Solrinex.Infrastructure.Logging.Sending.Enums;
using Solrinex.Infrastructure.Logging.Sending.Interfaces;

namespace Solrinex.Infrastructure.Logging.Sending.AppLogDetails
{
    public class AppLogWebDetails : AppLogCorrelationDetails
    {
        public virtual string UserId { get; set; }
        public virtual string Username { get; set; }
        public virtual string Ip { get; set; }
        public virtual string RequestUrl { get; set; }
        public virtual string UserAgent { get; set; }

        /// <summary>
        /// Replaces the base payload rather than extending it, so it fills Message and
        /// AdditionalProperties itself. The correlation id comes from the argument, or else from
        /// the inherited CorrelationId property.
        /// </summary>
        internal override ISolrinexLog CreateSolrinexLogEntry(string message, LogSeverity severity, Guid? correlationId = default, Dictionary<string, string> additionalProperties = null, IList<string> tags = null)
        {
            // Each unset string becomes empty, so Ip null gives an empty Ip, and the formatted-log
            // converter receives non-null web fields.
            var solrinexLog = new SolrinexLog<SolrinexLogWebData>
            {
                Severity = severity,
                CorrelationId = correlationId ?? CorrelationId,
                Tags = tags,
                Data = new SolrinexLogWebData()
                {
                    Message = message ?? string.Empty,
                    Ip = Ip ?? string.Empty,
                    RequestUrl = RequestUrl ?? string.Empty,
                    UserAgent = UserAgent ?? string.Empty,
                    UserId = UserId ?? string.Empty,
                    Username = Username ?? string.Empty,
                    AdditionalProperties = additionalProperties ?? new Dictionary<string, string>()
                }
            };
            return solrinexLog;
        }
    }
}
