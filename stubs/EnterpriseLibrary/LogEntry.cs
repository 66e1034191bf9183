// Stand-in for Microsoft Enterprise Library 5.0 Logging LogEntry (Microsoft.Practices.EnterpriseLibrary.Logging),
// which no package registry serves: the entry a LogWriter writes, stamped with time, machine, process and thread.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using Microsoft.Practices.EnterpriseLibrary.Logging.Formatters;

namespace Microsoft.Practices.EnterpriseLibrary.Logging
{
    public class LogEntry
    {
        private static readonly TextFormatter s_toStringFormatter = new TextFormatter();

        public LogEntry(object message, string category, int priority, int eventId, TraceEventType severity, string title, IDictionary<string, object> properties)
        {
            Message = message == null ? null : message.ToString();
            Categories = new List<string> { category };
            Priority = priority;
            EventId = eventId;
            Severity = severity;
            Title = title;
            ExtendedProperties = properties ?? new Dictionary<string, object>();

            TimeStamp = DateTime.UtcNow;
            MachineName = Environment.MachineName;
            AppDomainName = AppDomain.CurrentDomain.FriendlyName;
            using (var process = Process.GetCurrentProcess())
            {
                ProcessId = process.Id.ToString(CultureInfo.InvariantCulture);
                ProcessName = process.ProcessName;
            }
            ManagedThreadName = Thread.CurrentThread.Name;
            Win32ThreadId = Thread.CurrentThread.ManagedThreadId.ToString(CultureInfo.InvariantCulture);
        }

        public string Message { get; set; }

        public ICollection<string> Categories { get; set; }

        public int Priority { get; set; }

        public int EventId { get; set; }

        public TraceEventType Severity { get; set; }

        public string LoggedSeverity
        {
            get { return Severity.ToString(); }
        }

        public string Title { get; set; }

        /// <summary>UTC time the entry was created.</summary>
        public DateTime TimeStamp { get; set; }

        public string MachineName { get; set; }

        public string AppDomainName { get; set; }

        public string ProcessId { get; set; }

        public string ProcessName { get; set; }

        public string ManagedThreadName { get; set; }

        public string Win32ThreadId { get; set; }

        public IDictionary<string, object> ExtendedProperties { get; set; }

        /// <summary>The entry in TextFormatter's default template.</summary>
        public override string ToString()
        {
            return s_toStringFormatter.Format(this);
        }
    }
}
