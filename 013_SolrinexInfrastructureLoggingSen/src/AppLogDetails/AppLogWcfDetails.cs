using System;
using System.Collections.Generic;
using Solrinex.Infrastructure.Logging.Sending.Entities.Data;
using Solrinex.Infrastructure.Logging.Sending.Entities.Logs;
using Solrinex.Infrastructure.Logging.Sending.Enums;
using Solrinex.Infrastructure.Logging.Sending.Interfaces;

namespace Solrinex.Infrastructure.Logging.Sending.AppLogDetails
{
    /// <summary>
    /// Adds service call details; every null detail becomes an empty string in the entry.
    /// </summary>
    public class AppLogWcfDetails : AppLogCorrelationDetails
    {
        /// <summary>
        /// Buisness Service Name (Not the WCF service name)
        /// </summary>
        public virtual string ServiceName { get; set; }

        /// <summary>
        /// The method of the service for which the exception occured
        /// </summary>
        public virtual string ServiceMethod { get; set; }

        /// <summary>
        /// For Client - the url of the target service
        /// </summary>
        public virtual string Url { get; set; }

        /// <summary>
        /// The local host name that get the request
        /// </summary>
        public virtual string Client { get; set; }

        internal override ISolrinexLog CreateSolrinexLogEntry(string message, LogSeverity severity, Guid? correlationId = default, Dictionary<string, string> additionalProperties = null, IList<string> tags = null)
        {
            var solrinexLog = new SolrinexLog<SolrinexLogWcfData>()
            {
                Severity = severity,
                CorrelationId = correlationId ?? CorrelationId ?? default(Guid?),
                Tags = tags,
                Data = new SolrinexLogWcfData()
                {
                    Message = message ?? string.Empty,
                    ServiceName = ServiceName ?? string.Empty,
                    ServiceMethod = ServiceMethod ?? string.Empty,
                    AdditionalProperties = additionalProperties ?? new Dictionary<string, string>(),
                    Url = Url ?? string.Empty,
                    Client = Client ?? string.Empty
                }
            };
            return solrinexLog;
        }
    }
}
