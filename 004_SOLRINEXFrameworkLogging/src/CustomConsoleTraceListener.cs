/*
 * Enterprise Library trace listener that writes each log entry as one line, either to the process
 * console or to System.Diagnostics.Trace. The choice is made once, in the constructor, from a
 * target string. TraceData formats LogEntry objects with the configured formatter when one is set,
 * and otherwise uses the data's ToString. Both paths end in WriteLine.
 */
namespace SOLRINEX.Framework.Logging
{
    using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
    using Microsoft.Practices.EnterpriseLibrary.Logging;
    using Microsoft.Practices.EnterpriseLibrary.Logging.Configuration;
    using Microsoft.Practices.EnterpriseLibrary.Logging.TraceListeners;
    using System.Diagnostics;
    using System;

    [ConfigurationElementType(typeof(CustomTraceListenerData))]
    public class CustomConsoleTraceListener : CustomTraceListener
    {
        /// <summary>
        /// The initializer is always overwritten by the only constructor, so this default never
        /// reaches Write or WriteLine.
        /// </summary>
        readonly string m_sTarget = TARGET_CONSOLE;
        const string TARGET_TRACE = "TRACE";
        const string TARGET_CONSOLE = "CONSOLE";

        /// <summary>
        /// The target arrives as listener init data: LoggerSettings passes TraceTarget.ToString(),
        /// so "Trace" or "Console". Upper-casing turns "Trace" into "TRACE". Any other value,
        /// "Console" included, sends output to the console, and a null target throws on ToUpper.
        /// </summary>
        public CustomConsoleTraceListener(string target)
        {
            m_sTarget = target.ToUpper();
        }

        public override void TraceData(TraceEventCache eventCache, string source, TraceEventType eventType, int id, object data)
        {
            var logEntry = data as LogEntry;
            if (logEntry != null && Formatter != null)
            {
                WriteLine(Formatter.Format(logEntry));
            }
            else
            {
                WriteLine(data.ToString());
            }
        }

        public override void Write(string message)
        {
            // Equals here is an ordinal, case-sensitive comparison, which is why the constructor
            // upper-cases the target first.
            if (TARGET_TRACE.Equals(m_sTarget))
            {
                System.Diagnostics.Trace.Write(message);
            }
            else
            {
                Console.Write(message);
            }
        }

        public override void WriteLine(string message)
        {
            if (TARGET_TRACE.Equals(m_sTarget))
            {
                System.Diagnostics.Trace.WriteLine(message);
            }
            else
            {
                Console.WriteLine(message);
            }
        }
    }


}
