/*
 * Flattens any ISolrinexLog into a SolrinexFormattedLog. Message, time, application, joined tags,
 * exception and a text log level are copied across, process and OS facts go into Environment, and
 * additional properties are split by key prefix. WCF and web payloads then add their fields to
 * Context, but only under keys the properties did not already fill.
 */
using System.Linq;
using Solrinex.Infrastructure.Logging.Sending.Entities.Data;
using Solrinex.Infrastructure.Logging.Sending.Entities.Logs;
using Solrinex.Infrastructure.Logging.Sending.Enums;
using Solrinex.Infrastructure.Logging.Sending.Interfaces;

namespace Solrinex.Infrastructure.Logging.Sending.Converters
{
    /// <summary>
    /// Maps an ISolrinexLog onto the uniform formatted record, with fixed environment fields and
    /// the "context."-prefixed properties split into their own map.
    /// </summary>
    public class SolrinexLogToSolrinexFormattedLogConvertor : Convertor<ISolrinexLog, SolrinexFormattedLog>
    {
        #region Overrides of ConvertorBase

        /// <summary>
        /// Throws if solrinexLog or its Data is null, since both are read without a check.
        /// </summary>
        public override SolrinexFormattedLog Convert(ISolrinexLog solrinexLog)
        {
            
            // Tags are joined with a comma, so ["a","b"] gives "a,b", and a null or empty list
            // gives an empty string. Properties whose key starts with "context." go to Context
            // with the prefix stripped, and the rest go to Properties. For example,
            // {"context.Url":"u1","orderId":"7"} gives Context {"Url":"u1"} and Properties
            // {"orderId":"7"}. The booleans are written with bool.ToString, as "True" or "False".
            var formattedLog = new SolrinexFormattedLog
                              {
                                  Message = solrinexLog.Data.Message,
                                  Timestamp = solrinexLog.UtcTime,
                                  ApplicationName = solrinexLog.ApplicationName,
                                  Tags = solrinexLog.Tags == null || !solrinexLog.Tags.Any() ? string.Empty : string.Join(",", solrinexLog.Tags),
                                  Exception = solrinexLog.Data.Exception,
                                  LogLevel = ToNet5LikeLogLevel(solrinexLog.Severity),
                                  Environment = new System.Collections.Generic.Dictionary<string, string>{
                                                { "MachineName", solrinexLog.MachineName },
                                                { "ProcessName", solrinexLog.ProcessName },
                                                { "ThreadUserName", solrinexLog.ThreadUserName },
                                                { "Is64BitProcess", solrinexLog.Is64BitProcess.ToString() },
                                                { "OsIs64Bit", solrinexLog.OsIs64Bit.ToString() },
                                                { "OsPlatform", solrinexLog.OsPlatform },
                                                { "OsVersion", solrinexLog.OsVersion }
                                            },
                                  Properties = solrinexLog.Data.AdditionalProperties != null ? solrinexLog.Data.AdditionalProperties.Where(p => !p.Key.StartsWith("context.")).ToDictionary(p => p.Key, p => p.Value) : new System.Collections.Generic.Dictionary<string, string>(),
                                  Context = solrinexLog.Data.AdditionalProperties != null ? solrinexLog.Data.AdditionalProperties.Where(p => p.Key.StartsWith("context.")).ToDictionary(p => p.Key.Substring("context.".Length), p => p.Value) : new System.Collections.Generic.Dictionary<string, string>()
                              };

            // WCF fields only fill gaps. With the example above, Context keeps "u1" for Url, while
            // Client, ServiceMethod and ServiceName come from the payload. ContainsKey is checked
            // first because Dictionary.Add throws on an existing key.
            var wcfData = solrinexLog.Data as SolrinexLogWcfData;

            if (wcfData != null)
            {
                if (!formattedLog.Context.ContainsKey("Url"))
                    formattedLog.Context.Add("Url", wcfData.Url);
                
                if (!formattedLog.Context.ContainsKey("Client"))
                    formattedLog.Context.Add("Client", wcfData.Client);
                
                if (!formattedLog.Context.ContainsKey("ServiceMethod"))
                    formattedLog.Context.Add("ServiceMethod", wcfData.ServiceMethod);
                
                if (!formattedLog.Context.ContainsKey("ServiceName"))
                    formattedLog.Context.Add("ServiceName", wcfData.ServiceName);
            }


            // Web fields follow the same rule, so a "context.Ip" property overrides the payload's
            // Ip.
            var webData = solrinexLog.Data as SolrinexLogWebData;

            if (webData != null)
            {
                if (!formattedLog.Context.ContainsKey("Ip"))
                    formattedLog.Context.Add("Ip", webData.Ip);

                if (!formattedLog.Context.ContainsKey("RequestUrl"))
                    formattedLog.Context.Add("RequestUrl", webData.RequestUrl);

                if (!formattedLog.Context.ContainsKey("UserAgent"))
                    formattedLog.Context.Add("UserAgent", webData.UserAgent);

                if (!formattedLog.Context.ContainsKey("UserId"))
                    formattedLog.Context.Add("UserId", webData.UserId);

                if (!formattedLog.Context.ContainsKey("Username"))
                    formattedLog.Context.Add("Username", webData.Username);
            }
            return formattedLog;
        }

        /// <summary>
        /// Only Info is renamed, to "Information"; every other named member keeps its own name.
        /// </summary>
        private string ToNet5LikeLogLevel(LogSeverity severity)
        {
            // reflecting .net 5's logging severities (https://docs.microsoft.com/en-us/dotnet/api/microsoft.extensions.logging.loglevel?view=dotnet-plat-ext-5.0)
            switch (severity)
            {
                case LogSeverity.Critical: return nameof(LogSeverity.Critical);
                case LogSeverity.Error:    return nameof(LogSeverity.Error);
                case LogSeverity.Warning:  return nameof(LogSeverity.Warning);
                case LogSeverity.Info:     return "Information";
                case LogSeverity.Debug:    return nameof(LogSeverity.Debug);
                // An undefined value, such as one cast from an integer, is returned in its
                // ToString form, for example "7".
                default:                   return severity.ToString();
            }
        }

        #endregion
    }
}
