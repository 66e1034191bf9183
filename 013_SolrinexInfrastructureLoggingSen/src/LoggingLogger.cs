/*
 * Writes the logging library's own diagnostics to a System.Diagnostics trace source named after
 * the namespace, one method per trace event type, always with event id 0.
 */
using System;
using System.Diagnostics;

namespace Solrinex.Infrastructure.Logging.Sending
{
    public class LoggingLogger : ILoggingLogger
    {
        private static TraceSource ts = new TraceSource("Solrinex.Infrastructure.Logging.Sending");

        public void LogDebug(string msg)
        {
            ts.TraceEvent(TraceEventType.Verbose, 0, msg);
        }

        public void LogError(string msg)
        {
            ts.TraceEvent(TraceEventType.Error, 0, msg);
        }

        public void LogException(Exception ex)
        {
            // The exception's full ToString text, including its stack trace, becomes the message.
            ts.TraceEvent(TraceEventType.Error, 0, ex.ToString());
        }

        public void LogInfo(string msg)
        {
            ts.TraceEvent(TraceEventType.Information, 0, msg);
        }

        public void LogWarning(string msg)
        {
            ts.TraceEvent(TraceEventType.Warning, 0, msg);
        }
    }
}
