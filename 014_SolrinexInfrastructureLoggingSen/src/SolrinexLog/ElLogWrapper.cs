/*
 * Wraps a new-style ISolrinexLog and builds, once at construction, the older SolrinexLog shape
 * that ELLogger reads for category and severity. The conversion copies the common fields, adds WCF
 * or web fields according to the data type and maps the severity. It also folds the message, tags
 * and any exception into the old data object. ToString delegates to the old log.
 */
using System;
using System.Linq;
using Solrinex.Infrastructure.Logging.Sending.EL.SolrinexLogData;
using Solrinex.Infrastructure.Logging.Sending.Entities.Data;
using Solrinex.Infrastructure.Logging.Sending.Enums;
using Solrinex.Infrastructure.Logging.Sending.Interfaces;
using Newtonsoft.Json;

namespace Solrinex.Infrastructure.Logging.Sending.EL.SolrinexLog
{
    public class ElLogWrapper
	{
		/// <summary>
		/// The original log, read by the JSON formatter's converter.
		/// </summary>
		public ISolrinexLog SolrinexLog { get; }
		public SolrinexLog OldSolrinexLog { get; }
		public ElLogWrapper(ISolrinexLog solrinexLog)
		{
			SolrinexLog = solrinexLog;
			// Converted eagerly, so conversion runs once per wrapper even if nothing reads the old
			// log.
			OldSolrinexLog = ConvertToOldLog(solrinexLog);
		}

		public override string ToString()
		{
			return OldSolrinexLog?.ToString() ?? string.Empty;
		}

		/// <summary>
		/// Picks the older subtype from the data type: WCF data gives WcfSolrinexLog, web data
		/// gives WebSolrinexLog, anything else gives the base type. A null log gives null.
		/// </summary>
		private SolrinexLog ConvertToOldLog(ISolrinexLog log)
		{
			if (log is null)
			{
				return null;
			}

			SolrinexLog result;

			if (log.Data is SolrinexLogWcfData wcfData)
			{
				// The correlation id is written with the "N" format, 32 hex digits without
				// hyphens; a missing id gives an empty string.
				result = new WcfSolrinexLog
				{
					UtcTime = log.UtcTime,
					ServerName = log.MachineName,
					RequestId = log.CorrelationId == null ? string.Empty : log.CorrelationId.Value.ToString("N"),
					ProcessName = log.ProcessName,
					AdditionalProperties = wcfData.AdditionalProperties,
					Severity = this.ConvertToOldSeverity(log.Severity),
					 ServiceMethod = wcfData.ServiceMethod,
					 ServiceName = wcfData.ServiceName,
					 Caller = wcfData.Client,
					 AdditionalPropertiesStr = wcfData.AdditionalProperties != null ? wcfData.AdditionalProperties.ToJsonString() : string.Empty
				 };
			}
			else if (log.Data is SolrinexLogWebData webData)
			{
				// A non-numeric or missing user id, such as "abc", becomes 0.
				result = new WebSolrinexLog
				{
					UtcTime = log.UtcTime,
					ServerName = log.MachineName,
					RequestId = log.CorrelationId == null ? string.Empty : log.CorrelationId.Value.ToString("N"),
					ProcessName = log.ProcessName,
					AdditionalProperties = webData.AdditionalProperties,
					Severity = this.ConvertToOldSeverity(log.Severity),
					IP = webData.Ip,
					RequestUrl = webData.RequestUrl,
					UserName = webData.Username,
					UserId = int.TryParse(webData.UserId, out int userId) ? userId : 0,
					 AdditionalPropertiesStr = webData.AdditionalProperties != null ? webData.AdditionalProperties.ToJsonString() : string.Empty
				 };
			}
			else
			{
				result = new SolrinexLog
				{
					UtcTime = log.UtcTime,
					ServerName = log.MachineName,
					RequestId = log.CorrelationId == null ? string.Empty : log.CorrelationId.Value.ToString("N"),
					ProcessName = log.ProcessName,
					AdditionalProperties = log.Data.AdditionalProperties,
					Severity = this.ConvertToOldSeverity(log.Severity),
					 AdditionalPropertiesStr = log.Data.AdditionalProperties != null ? log.Data.AdditionalProperties.ToJsonString() : string.Empty
				 };
			}

			// Tags are comma-joined and appended to the message: message "Saved" with tags a and b
			// gives "Saved, Tags: a,b"; an empty message gives "Tags: a,b"; no tags adds nothing.
			var tags = log.Tags == null ? string.Empty : string.Join(",", log.Tags);
			var tagsSeparator = string.IsNullOrEmpty(tags) ? string.Empty : (string.IsNullOrEmpty(log.Data.Message) ? "Tags: " : ", Tags: ");
			if (log.Data?.Exception != null)
			{
				// The exception follows the message and tags as indented JSON on a new line, and
				// its runtime type name fills ExceptionName.
				var exceptionJson = log.Data.Exception.ToJsonString(formatting: Formatting.Indented);
				result.Data = new ExceptionLogData
				{
					ExceptionName = log.Data.Exception.GetType().Name,
					LogMessage = log.Data.Message + tagsSeparator + tags + Environment.NewLine + exceptionJson
				};
			}
			else
			{
				// A null message concatenates as empty, so the text may be just "Tags: a,b".
				result.Data = new SolrinexLogData.SolrinexLogData
				{
					LogMessage = log.Data?.Message  + tagsSeparator + tags,
				};
			}

			return result;
		}

		/// <summary>
		/// Debug maps to Verbose and unknown values to Info; no input produces the old Security
		/// level.
		/// </summary>
		private LogSeverity ConvertToOldSeverity(Solrinex.Infrastructure.Logging.Sending.Enums.LogSeverity severity)
		{
			switch (severity)
			{
				case Solrinex.Infrastructure.Logging.Sending.Enums.LogSeverity.Critical:
					return LogSeverity.Critical;
				case Solrinex.Infrastructure.Logging.Sending.Enums.LogSeverity.Error:
					return LogSeverity.Error;
				case Solrinex.Infrastructure.Logging.Sending.Enums.LogSeverity.Warning:
					return LogSeverity.Warning;
				case Solrinex.Infrastructure.Logging.Sending.Enums.LogSeverity.Info:
					return LogSeverity.Info;
				case Solrinex.Infrastructure.Logging.Sending.Enums.LogSeverity.Debug:
					return LogSeverity.Verbose;
				default:
					return LogSeverity.Info;
			}
		}
	}
}
