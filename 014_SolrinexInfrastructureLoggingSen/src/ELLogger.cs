/*
 * Writes wrapped logs through one Enterprise Library LogWriter shared by all instances.
 * SendLogMessage takes the category from the old-style log's el_category property, or the Default
 * category name, and maps the old severity to a TraceEventType. It then passes the wrapper to
 * LogMessage, which packs it into a SmartLogEntry so formatters can reach the original object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Solrinex.Infrastructure.Logging.Sending.EL.Formatters;
using Solrinex.Infrastructure.Logging.Sending.EL.SolrinexLog;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Logging;

namespace Solrinex.Infrastructure.Logging.Sending.EL
{
	internal class ELLogger : IELLogger
	{
		public const string c_categoryKey = "el_category";
		/// <summary>
		/// Resolved once in the static constructor; every instance writes through it.
		/// </summary>
		private static readonly LogWriter writer;

		static ELLogger()
		{
			// If resolving fails, the error goes to the Windows event log and is rethrown, which,
			// as with any failed static constructor, leaves the type unusable for the rest of the
			// AppDomain.
			try
			{
				writer = EnterpriseLibraryContainer.Current.GetInstance<LogWriter>();
			}
			catch (Exception e)
			{
				System.Diagnostics.EventLog.WriteEntry("Solrinex.Infrastructure.Logging.Sending.EL.ELLogger", $"Error Initializing Logger. Error: {e.Message}");
				throw;
			}
		}

		public void SendLogMessage(ElLogWrapper log)
		{
			// A missing key makes FirstOrDefault return a default pair with a null Value, so the
			// ?? falls back to "Default"; a null wrapper, old log or property map does the same.
			var logCategory = log?.OldSolrinexLog?.AdditionalProperties?.FirstOrDefault(item => item.Key == c_categoryKey).Value ??
			                  Enums.LogCategory.Default.ToString();

			// Without an old-style log the severity defaults to Info, which maps to Information.
			LogMessage(log, logCategory, GetTraceEventTypeByLogSeverity(log?.OldSolrinexLog?.Severity ?? LogSeverity.Info), null);
		}

		private const string LogTitle = "{0} ({1})";

		public void LogMessage(object oMsg, string category, System.Diagnostics.TraceEventType eventType, IDictionary<string, object> extendedProperties)
		{
			// Priority and event id are fixed at 0; the title reads, for example, "Default
			// (Error)" for the Default category at Error.
			var logEntry = new SmartLogEntry(oMsg, category, 0, 0, eventType, string.Format(LogTitle, category, eventType), extendedProperties);
			writer.Write(logEntry);
		}

		/// <summary>
		/// Security and Critical both become Critical; values outside the enum fall to Verbose.
		/// </summary>
		private System.Diagnostics.TraceEventType GetTraceEventTypeByLogSeverity(LogSeverity severity)
		{
			switch (severity)
			{
				case LogSeverity.Critical:
				{
					return System.Diagnostics.TraceEventType.Critical;
				}
				case LogSeverity.Security:
				{
					return System.Diagnostics.TraceEventType.Critical;
				}
				case LogSeverity.Error:
				{
					return System.Diagnostics.TraceEventType.Error;
				}
				case LogSeverity.Warning:
				{
					return System.Diagnostics.TraceEventType.Warning;
				}
				case LogSeverity.Info:
				{
					return System.Diagnostics.TraceEventType.Information;
				}
				case LogSeverity.Verbose:
				{
					return System.Diagnostics.TraceEventType.Verbose;
				}
				default:
				{
					return System.Diagnostics.TraceEventType.Verbose;
				}
			}
		}
	}
}
