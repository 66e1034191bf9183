/*
 * Maps log severities onto System.Diagnostics trace event types, one to one for the five named
 * levels.
 */
using System.Diagnostics;

namespace Solrinex.Infrastructure.Logging.Sending.Enums
{
    public class Utils
    {
        public static TraceEventType GetTraceEventTypeByLogSeverity(LogSeverity severity)
        {
            switch (severity)
            {
                case LogSeverity.Critical: 
                    return TraceEventType.Critical;
                case LogSeverity.Error:
                    return TraceEventType.Error;
                case LogSeverity.Warning:
                    return TraceEventType.Warning;
                case LogSeverity.Info:
                    return TraceEventType.Information;
                case LogSeverity.Debug: 
                    return TraceEventType.Verbose;
               // Any other value, such as an undefined integer cast to the enum, falls back to
               // Verbose, the same as Debug.
               default: 
                    return TraceEventType.Verbose;
            }
        }
    }
}
