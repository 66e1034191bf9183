// Stand-in for Microsoft Enterprise Library 5.0 Logging formatters
// (Microsoft.Practices.EnterpriseLibrary.Logging.Formatters), which no package registry serves:
// ILogFormatter, TokenHandler<T> and TextFormatter, which fills a template's {tokens} from a LogEntry.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace Microsoft.Practices.EnterpriseLibrary.Logging.Formatters
{
    public interface ILogFormatter
    {
        string Format(LogEntry log);
    }

    /// <summary>Gives the text of a template token for a value; the parameter is the text in "{token(parameter)}".</summary>
    public delegate string TokenHandler<T>(T value, string parameter);

    /// <summary>
    /// Formats an entry by replacing each "{token}" or "{token(parameter)}" of its template: timestamp (parameter:
    /// a DateTime format, "local:" prefix for local time), message, category, priority, eventid, severity, title,
    /// machine, appDomain, processId, processName, threadName, win32ThreadId, keyvalue(key), dictionary, newline,
    /// tab, and any extra token given to the constructor. Unknown tokens are left as written.
    /// </summary>
    public class TextFormatter : ILogFormatter
    {
        public const string DefaultTemplate =
            "Timestamp: {timestamp}{newline}Message: {message}{newline}Category: {category}{newline}Priority: {priority}{newline}" +
            "EventId: {eventid}{newline}Severity: {severity}{newline}Title: {title}{newline}Machine: {machine}{newline}" +
            "App Domain: {appDomain}{newline}ProcessId: {processId}{newline}Process Name: {processName}{newline}" +
            "Thread Name: {threadName}{newline}Win32 ThreadId: {win32ThreadId}{newline}Extended Properties: {dictionary}";

        private static readonly Regex s_token = new Regex(@"\{(\w+)(?:\((.*?)\))?\}", RegexOptions.Compiled);

        private readonly Dictionary<string, TokenHandler<LogEntry>> m_handlers =
            new Dictionary<string, TokenHandler<LogEntry>>(StringComparer.OrdinalIgnoreCase)
            {
                { "timestamp", FormatTimestamp },
                { "message", (e, p) => e.Message },
                { "category", (e, p) => string.Join(", ", e.Categories) },
                { "priority", (e, p) => e.Priority.ToString(CultureInfo.InvariantCulture) },
                { "eventid", (e, p) => e.EventId.ToString(CultureInfo.InvariantCulture) },
                { "severity", (e, p) => e.LoggedSeverity },
                { "title", (e, p) => e.Title },
                { "machine", (e, p) => e.MachineName },
                { "appDomain", (e, p) => e.AppDomainName },
                { "processId", (e, p) => e.ProcessId },
                { "processName", (e, p) => e.ProcessName },
                { "threadName", (e, p) => e.ManagedThreadName },
                { "win32ThreadId", (e, p) => e.Win32ThreadId },
                { "keyvalue", (e, p) => e.ExtendedProperties.TryGetValue(p ?? string.Empty, out var v) ? Convert.ToString(v, CultureInfo.InvariantCulture) : string.Empty },
                { "dictionary", (e, p) => string.Join(", ", e.ExtendedProperties.Select(kv => kv.Key + " - " + kv.Value)) },
                { "newline", (e, p) => Environment.NewLine },
                { "tab", (e, p) => "\t" },
            };

        public TextFormatter()
            : this(null, null)
        {
        }

        public TextFormatter(string template)
            : this(template, null)
        {
        }

        public TextFormatter(string template, IDictionary<string, TokenHandler<LogEntry>> extraTokenHandlers)
        {
            Template = string.IsNullOrEmpty(template) ? DefaultTemplate : template;
            if (extraTokenHandlers != null)
            {
                foreach (var handler in extraTokenHandlers)
                {
                    m_handlers[handler.Key] = handler.Value;
                }
            }
        }

        public string Template { get; private set; }

        public virtual string Format(LogEntry log)
        {
            return s_token.Replace(Template, match =>
            {
                TokenHandler<LogEntry> handler;
                var parameter = match.Groups[2].Success ? match.Groups[2].Value : null;
                return m_handlers.TryGetValue(match.Groups[1].Value, out handler) ? handler(log, parameter) : match.Value;
            });
        }

        private static string FormatTimestamp(LogEntry entry, string format)
        {
            var timestamp = entry.TimeStamp;
            if (format != null && format.StartsWith("local:", StringComparison.Ordinal))
            {
                timestamp = timestamp.ToLocalTime();
                format = format.Substring("local:".Length);
            }

            return timestamp.ToString(string.IsNullOrEmpty(format) ? null : format, CultureInfo.CurrentCulture);
        }
    }
}
