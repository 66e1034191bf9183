/*
 * Older log shape holding severity, data, server and process names, request id and extra
 * properties, marked for binary serialization. New instances default to the current process and
 * machine names, which are read once per process, and to the current UTC time. LogSeverity and
 * AdditionalPropertiesStr are computed on read. Their empty setters keep them read/write for
 * XmlSerializer and drop any assigned value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using Solrinex.Infrastructure.Logging.Sending.EL.SolrinexLogData;

namespace Solrinex.Infrastructure.Logging.Sending.EL.SolrinexLog
{
	[Serializable]
	public class SolrinexLog
	{
		public SolrinexLog()
		{
			ProcessName = processName;
			ServerName = machineName;
			UtcTime = DateTime.UtcNow;
		}

		public DateTime UtcTime { get; set; }

		public LogSeverity Severity { get; set; }

		public string LogSeverity { get => this.Severity.ToString(); set { } }

		public SolrinexLogData.SolrinexLogData Data { get; set; }

		public string ServerName { get; set; }

		public string ProcessName { get; set; }

		public string RequestId { get; set; }

		/// <summary>
		/// XmlSerializer cannot handle dictionaries, so the map is skipped and its content reaches
		/// XML only through AdditionalPropertiesStr.
		/// </summary>
		[XmlIgnore]
		public Dictionary<string, string> AdditionalProperties { get; set; }

		public string AdditionalPropertiesStr
		{
			get
			{
				// Each pair is written as "key: value | ", so {a=1, b=2} gives "a: 1 | b: 2 | "
				// with a trailing separator; null or empty maps give an empty string.
				StringBuilder additionalData = new StringBuilder();
				if (this.AdditionalProperties == null || !this.AdditionalProperties.Any())
				{
					return string.Empty;
				}

				foreach (var prop in this.AdditionalProperties)
				{
					additionalData.Append(prop.Key).Append(": ").Append(prop.Value).Append(" | ");
				}

				return additionalData.ToString();
			}

			set { }
		}

		/// <summary>
		/// Do not directly call this.
		///
		/// Visible public for debugging only.
		/// </summary>
		public override string ToString()
		{
			return string.Format("UtcTime :{0}, Severity: {1}, Data: {2}, ServerName: {3}, ProcessName: {4}, RequestId: {5}, AdditionalAttributes: {6}",
				UtcTime, Severity, Data, ServerName, ProcessName, RequestId, AdditionalProperties == null ? string.Empty : string.Join(", ", AdditionalProperties.Select(p => p.Key + "=" + p.Value)));
		}

		/// <summary>
		/// Static initializers run before any instance constructor, so the constructor can use
		/// these despite their position.
		/// </summary>
		private static readonly string processName = System.Diagnostics.Process.GetCurrentProcess().ProcessName;
		private static readonly string machineName = Environment.MachineName;
	}
}
