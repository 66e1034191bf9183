// Stand-in for Microsoft Enterprise Library 5.0 Logging CustomTraceListener
// (Microsoft.Practices.EnterpriseLibrary.Logging.TraceListeners), which no package registry serves.
using System.Diagnostics;
using Microsoft.Practices.EnterpriseLibrary.Logging.Formatters;

namespace Microsoft.Practices.EnterpriseLibrary.Logging.TraceListeners
{
    /// <summary>Base of custom listeners; LogWriter sets Formatter from the listener's "formatter" attribute.</summary>
    public abstract class CustomTraceListener : TraceListener
    {
        public ILogFormatter Formatter { get; internal set; }
    }
}
