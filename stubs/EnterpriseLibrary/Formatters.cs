// Stand-in for Microsoft Enterprise Library 5.0 Logging formatters
// (Microsoft.Practices.EnterpriseLibrary.Logging.Formatters), which no package registry serves:
// ILogFormatter, TokenHandler<T> and TextFormatter, which fills a template's {tokens} from a LogEntry.
using System;
using System.Collections.Generic;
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
    /// a DateTime format), message, category, severity, title, machine, appDomain, keyvalue(key), dictionary,
    /// newline, tab, and any extra token given to the constructor. Unknown tokens are left as written.
    /// </summary>
    public class TextFormatter : ILogFormatter
    {
        private const string DefaultTemplate =
            "Timestamp: {timestamp}{newline}Message: {message}{newline}Category: {category}{newline}" +
            "Severity: {severity}{newline}Title: {title}{newline}Machine: {machine}{newline}" +
            "App Domain: {appDomain}{newline}Extended Properties: {dictionary}";

        private static readonly Regex s_token = new Regex(@"\{(\w+)(?:\((.*?)\))?\}", RegexOptions.Compiled);

        private readonly string m_template;

        private readonly Dictionary<string, TokenHandler<LogEntry>> m_handlers =
            new Dictionary<string, TokenHandler<LogEntry>>(StringComparer.OrdinalIgnoreCase)
            {
                { "timestamp", (e, p) => e.TimeStamp.ToString(string.IsNullOrEmpty(p) ? null : p, CultureInfo.CurrentCulture) },
                { "message", (e, p) => e.Message },
                { "category", (e, p) => e.Category },
                { "severity", (e, p) => e.LoggedSeverity },
                { "title", (e, p) => e.Title },
                { "machine", (e, p) => e.MachineName },
                { "appDomain", (e, p) => e.AppDomainName },
                { "keyvalue", (e, p) => e.ExtendedProperties.TryGetValue(p ?? string.Empty, out var v) ? Convert.ToString(v, CultureInfo.InvariantCulture) : string.Empty },
                { "dictionary", (e, p) => string.Join(", ", e.ExtendedProperties.Select(kv => kv.Key + " - " + kv.Value)) },
                { "newline", (e, p) => Environment.NewLine },
                { "tab", (e, p) => "\t" },
            };

        /// <summary>Built by LogWriter for a formatter configured with a "template".</summary>
        public TextFormatter(string template)
            : this(template, null)
        {
        }

        public TextFormatter(string template, IDictionary<string, TokenHandler<LogEntry>> extraTokenHandlers)
        {
            m_template = string.IsNullOrEmpty(template) ? DefaultTemplate : template;
            if (extraTokenHandlers != null)
            {
                foreach (var handler in extraTokenHandlers)
                {
                    m_handlers[handler.Key] = handler.Value;
                }
            }
        }

        public virtual string Format(LogEntry log)
        {
            return s_token.Replace(m_template, match =>
            {
                TokenHandler<LogEntry> handler;
                var parameter = match.Groups[2].Success ? match.Groups[2].Value : null;
                return m_handlers.TryGetValue(match.Groups[1].Value, out handler) ? handler(log, parameter) : match.Value;
            });
        }
    }
}
