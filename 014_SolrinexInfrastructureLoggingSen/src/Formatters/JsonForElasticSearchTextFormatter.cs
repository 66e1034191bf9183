/*
 * Turns Enterprise Library log entries into JSON text. When the entry is a SmartLogEntry carrying
 * an ElLogWrapper, the wrapped log goes through the shared converter; otherwise a formatted log is
 * built from the plain LogEntry fields. Format never calls the base, so the template handed to
 * TextFormatter plays no part in its output.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Dynamic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using Solrinex.Infrastructure.Logging.Sending.EL.SolrinexLog;
using Solrinex.Infrastructure.Logging.Sending.Entities.Logs;
using Solrinex.Infrastructure.Logging.Sending.Converters;
using Solrinex.Infrastructure.Logging.Sending.Interfaces;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Microsoft.Practices.EnterpriseLibrary.Logging.Formatters;
using Newtonsoft.Json;

namespace Solrinex.Infrastructure.Logging.Sending.EL.Formatters
{
	[ConfigurationElementType(typeof(Microsoft.Practices.EnterpriseLibrary.Logging.Configuration.CustomFormatterData))]
	public class JsonForElasticSearchTextFormatter : TextFormatter
	{
		/// <summary>
		/// Extra token handlers passed to the base formatter; this class never adds to the
		/// dictionary, so it stays empty.
		/// </summary>
		private static readonly Dictionary<string, TokenHandler<LogEntry>> TokenHandlers = new Dictionary<string, TokenHandler<LogEntry>>();
		private static readonly SolrinexLogToSolrinexFormattedLogConvertor Convertor = new SolrinexLogToSolrinexFormattedLogConvertor();

		/// <summary>
		/// Constructor used when the formatter is built from configuration, reading the optional
		/// "template" attribute.
		/// </summary>
		public JsonForElasticSearchTextFormatter(NameValueCollection parameters)
			: this(parameters.Get("template"))
		{
		}

		public JsonForElasticSearchTextFormatter()
			: this(null, TokenHandlers)
		{
		}

		public JsonForElasticSearchTextFormatter(string template)
			: this(template, TokenHandlers)
		{
		}

		protected JsonForElasticSearchTextFormatter(string template, Dictionary<string, TokenHandler<LogEntry>> extraTokenHandlers)
			: base(template, extraTokenHandlers)
		{
		}

		public override string Format(LogEntry log)
		{
			// Both casts yield null for other entry types, which sends the entry down the plain
			// branch.
			var smart = (log as SmartLogEntry)?.SmartMessage as ElLogWrapper;
			var iLog = smart?.SolrinexLog;

			SolrinexFormattedLog logMessage;
			if (iLog == null)
			{
				// The process name is the AppDomain name with a trailing ".exe" removed in any
				// letter case, e.g. "Worker.EXE" becomes "Worker"; extended property values are
				// turned into strings, null values staying null.
				logMessage = new SolrinexFormattedLog
				{
					Message = log.Message,
					Timestamp = log.TimeStamp,
					LogLevel = log.LoggedSeverity,
					Environment = new Dictionary<string, string>
					{
						{ "MachineName", log.MachineName },
						{ "ProcessName", (log.AppDomainName ?? string.Empty).EndsWith(".exe", StringComparison.InvariantCultureIgnoreCase) ? log.AppDomainName.Substring(0, log.AppDomainName.Length - 4) : (log.AppDomainName ?? string.Empty) }
					},
					Properties = log.ExtendedProperties?.ToDictionary(kvp => kvp.Key, kvp => kvp.Value?.ToString()) ?? new Dictionary<string, string>()
				};

			}
			else
			{
				logMessage = Convertor.Convert(iLog);
			}

			// A null converter result yields an empty string rather than JSON.
			return logMessage == null ? string.Empty : logMessage.ToJsonString();
		}
	}
}
