/*
 * Log entry that keeps the original message object beside the string message LogEntry holds, so
 * JsonForElasticSearchTextFormatter can read the ElLogWrapper back.
 */
using System.Collections.Generic;
using Microsoft.Practices.EnterpriseLibrary.Logging;

namespace Solrinex.Infrastructure.Logging.Sending.EL.Formatters
{
	public class SmartLogEntry : LogEntry
	{
		public object SmartMessage { get; }

		public SmartLogEntry(object message, string category, int priority, int eventId, System.Diagnostics.TraceEventType severity, string title, IDictionary<string, object> properties) : base(message, category, priority, eventId, severity, title, properties)
		{
			this.SmartMessage = message;
		}
	}
}
