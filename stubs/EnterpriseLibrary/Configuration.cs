// Stand-in for Microsoft Enterprise Library 5.0 Logging configuration types
// (Microsoft.Practices.EnterpriseLibrary.Logging.Configuration), which no package registry serves.
using System.Configuration;
using System.Xml;

namespace Microsoft.Practices.EnterpriseLibrary.Logging.Configuration
{
    /// <summary>
    /// Handler for the "loggingConfiguration" section. It hands the raw section on; LogWriter reads from it
    /// the listeners, formatters and category sources (see LogWriter).
    /// </summary>
    public class LoggingSettings : IConfigurationSectionHandler
    {
        public object Create(object parent, object configContext, XmlNode section)
        {
            return section;
        }
    }

    /// <summary>Configuration data type of a custom trace listener (named by [ConfigurationElementType]).</summary>
    public class CustomTraceListenerData
    {
    }

    /// <summary>Configuration data type of a custom formatter (named by [ConfigurationElementType]).</summary>
    public class CustomFormatterData
    {
    }
}
