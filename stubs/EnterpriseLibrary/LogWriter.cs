// Stand-in for Microsoft Enterprise Library 5.0 Logging LogWriter and LogSource (Microsoft.Practices.EnterpriseLibrary.Logging),
// which no package registry serves. The writer is built from the "loggingConfiguration" section (handler type
// Microsoft.Practices.EnterpriseLibrary.Logging.Configuration.LoggingSettings, SOLRINEX.Stubs), in Enterprise Library's shape:
//   <loggingConfiguration tracingEnabled="true">
//     <listeners><add name="L" type="listener type" initializeData="ctor argument" formatter="F" /></listeners>
//     <formatters><add name="F" type="formatter type" template="{timestamp} {message}" /></formatters>
//     <categorySources><add name="General" switchValue="All"><listeners><add name="L" /></listeners></add></categorySources>
//   </loggingConfiguration>
// Each entry goes to the listeners of its category's source (when the source level lets its severity through);
// an entry whose category has no source is written to System.Diagnostics.Trace. Without the section there are no
// sources, so every entry goes to Trace.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Linq;
using System.Xml;
using Microsoft.Practices.EnterpriseLibrary.Logging.Formatters;
using Microsoft.Practices.EnterpriseLibrary.Logging.TraceListeners;

namespace Microsoft.Practices.EnterpriseLibrary.Logging
{
    public class LogWriter
    {
        private readonly bool m_tracingEnabled = true;

        internal LogWriter(XmlNode settings)
        {
            TraceSources = new Dictionary<string, LogSource>();
            if (settings == null)
            {
                return;
            }

            m_tracingEnabled = Attribute(settings, "tracingEnabled") != "false";

            var formatters = Elements(settings, "formatters").ToDictionary(f => Attribute(f, "name"), CreateFormatter);
            var listeners = Elements(settings, "listeners").ToDictionary(l => Attribute(l, "name"), l => CreateListener(l, formatters));
            foreach (var source in Elements(settings, "categorySources"))
            {
                var level = Attribute(source, "switchValue");
                TraceSources[Attribute(source, "name")] = new LogSource(
                    Attribute(source, "name"),
                    Elements(source, "listeners").Select(l => listeners[Attribute(l, "name")]).ToList(),
                    string.IsNullOrEmpty(level) ? SourceLevels.All : (SourceLevels)Enum.Parse(typeof(SourceLevels), level, true));
            }
        }

        /// <summary>Category sources by category name.</summary>
        public IDictionary<string, LogSource> TraceSources { get; private set; }

        public bool IsTracingEnabled()
        {
            return m_tracingEnabled;
        }

        /// <summary>No log filters are read, so logging is always enabled.</summary>
        public bool IsLoggingEnabled()
        {
            return true;
        }

        public void Write(LogEntry log)
        {
            LogSource source;
            if (log.Category != null && TraceSources.TryGetValue(log.Category, out source))
            {
                source.TraceData(log.Severity, log.EventId, log);
            }
            else
            {
                Trace.WriteLine(log.ToString());
            }
        }

        private static IEnumerable<XmlNode> Elements(XmlNode parent, string collection)
        {
            var node = parent.SelectSingleNode(collection);
            return node == null ? Enumerable.Empty<XmlNode>() : node.SelectNodes("add").Cast<XmlNode>();
        }

        private static string Attribute(XmlNode node, string name)
        {
            var attribute = node.Attributes[name];
            return attribute == null ? null : attribute.Value;
        }

        /// <summary>Built with its attributes when it takes a NameValueCollection (custom formatters), else with its template.</summary>
        private static ILogFormatter CreateFormatter(XmlNode node)
        {
            var type = Type.GetType(Attribute(node, "type"), true);
            if (type.GetConstructor(new[] { typeof(NameValueCollection) }) != null)
            {
                var parameters = new NameValueCollection();
                foreach (XmlAttribute attribute in node.Attributes)
                {
                    parameters.Add(attribute.Name, attribute.Value);
                }
                return (ILogFormatter)Activator.CreateInstance(type, parameters);
            }

            return (ILogFormatter)Activator.CreateInstance(type, Attribute(node, "template"));
        }

        /// <summary>Built with its initializeData when given, else with no arguments; a custom listener gets its formatter.</summary>
        private static TraceListener CreateListener(XmlNode node, IDictionary<string, ILogFormatter> formatters)
        {
            var type = Type.GetType(Attribute(node, "type"), true);
            var initializeData = Attribute(node, "initializeData");
            var listener = (TraceListener)(initializeData == null ? Activator.CreateInstance(type) : Activator.CreateInstance(type, initializeData));
            listener.Name = Attribute(node, "name");

            var custom = listener as CustomTraceListener;
            var formatter = Attribute(node, "formatter");
            if (custom != null && !string.IsNullOrEmpty(formatter))
            {
                custom.Formatter = formatters[formatter];
            }
            return listener;
        }
    }

    /// <summary>A category's level and listeners.</summary>
    public class LogSource
    {
        private readonly string m_name;
        private readonly IList<TraceListener> m_listeners;

        internal LogSource(string name, IList<TraceListener> listeners, SourceLevels level)
        {
            m_name = name;
            m_listeners = listeners;
            Level = level;
        }

        public SourceLevels Level { get; private set; }

        /// <summary>Hands the entry to every listener when the level lets the severity through.</summary>
        internal void TraceData(TraceEventType eventType, int id, LogEntry logEntry)
        {
            if (((int)Level & (int)eventType) == 0)
            {
                return;
            }

            var eventCache = new TraceEventCache();
            foreach (var listener in m_listeners)
            {
                lock (listener)
                {
                    listener.TraceData(eventCache, m_name, eventType, id, logEntry);
                    listener.Flush();
                }
            }
        }
    }
}
