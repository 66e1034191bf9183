// Stand-in for Microsoft Enterprise Library 5.0 Logging LogEntry (Microsoft.Practices.EnterpriseLibrary.Logging),
// which no package registry serves: the entry a LogWriter writes, stamped with time, machine and app domain.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.Practices.EnterpriseLibrary.Logging.Formatters;

namespace Microsoft.Practices.EnterpriseLibrary.Logging
{
    public class LogEntry
    {
        private static readonly TextFormatter s_toStringFormatter = new TextFormatter(null, null);

        /// <summary>The priority is not kept: nothing here filters by it.</summary>
        public LogEntry(object message, string category, int priority, int eventId, TraceEventType severity, string title, IDictionary<string, object> properties)
        {
            Message = message == null ? null : message.ToString();
            Category = category;
            EventId = eventId;
            Severity = severity;
            Title = title;
            ExtendedProperties = properties ?? new Dictionary<string, object>();

            TimeStamp = DateTime.UtcNow;
            MachineName = Environment.MachineName;
            AppDomainName = AppDomain.CurrentDomain.FriendlyName;
        }

        public string Message { get; private set; }

        public string LoggedSeverity
        {
            get { return Severity.ToString(); }
        }

        /// <summary>UTC time the entry was created.</summary>
        public DateTime TimeStamp { get; private set; }

        public string MachineName { get; private set; }

        public string AppDomainName { get; private set; }

        public IDictionary<string, object> ExtendedProperties { get; private set; }

        internal string Category { get; private set; }

        internal int EventId { get; private set; }

        internal TraceEventType Severity { get; private set; }

        internal string Title { get; private set; }

        /// <summary>The entry in TextFormatter's default template.</summary>
        public override string ToString()
        {
            return s_toStringFormatter.Format(this);
        }
    }
}
