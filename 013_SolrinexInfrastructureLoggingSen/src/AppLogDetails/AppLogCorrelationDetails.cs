/*
 * Log details holding a default correlation id. Entries get the base payload, and an explicit
 * correlationId argument takes precedence over the CorrelationId property.
 */
using System;
using System.Collections.Generic;
using Solrinex.Infrastructure.Logging.Sending.Enums;
using Solrinex.Infrastructure.Logging.Sending.Interfaces;

namespace Solrinex.Infrastructure.Logging.Sending.AppLogDetails
{
    public class AppLogCorrelationDetails : AppLogDetailsBase
    {
        public virtual Guid? CorrelationId { get; set; }

        internal override ISolrinexLog CreateSolrinexLogEntry(string message, LogSeverity severity, Guid? correlationId = default, Dictionary<string, string> additionalProperties = null, IList<string> tags = null)
        {
            // Example: the property is G1; a null argument gives G1, and an argument of G2 gives
            // G2.
            return base.CreateSolrinexLogEntry(message, severity, correlationId ?? CorrelationId, additionalProperties, tags);
        }
    }
}
