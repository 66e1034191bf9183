// Stand-in for Microsoft Enterprise Library 5.0 Common (Microsoft.Practices.EnterpriseLibrary.Common.dll),
// which no package registry serves: only EnterpriseLibraryContainer.Current.GetInstance<LogWriter>() and
// [ConfigurationElementType], the members SOLRINEX 004 and 014 call.
using System;
using System.Configuration;
using System.Xml;
using Microsoft.Practices.EnterpriseLibrary.Logging;

namespace Microsoft.Practices.EnterpriseLibrary.Common.Configuration
{
    /// <summary>
    /// Names the configuration data type a custom listener or formatter is configured with. Here LogWriter
    /// builds listeners and formatters from the "type" in configuration, so the data type is not read.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ConfigurationElementTypeAttribute : Attribute
    {
        public ConfigurationElementTypeAttribute(Type configurationType)
        {
        }
    }

    /// <summary>
    /// The container that hands out the objects Enterprise Library builds from the application configuration.
    /// Here it only builds the one LogWriter, from the "loggingConfiguration" section.
    /// </summary>
    public sealed class EnterpriseLibraryContainer
    {
        private static readonly EnterpriseLibraryContainer s_current = new EnterpriseLibraryContainer();
        private readonly Lazy<LogWriter> m_logWriter = new Lazy<LogWriter>(
            () => new LogWriter(ConfigurationManager.GetSection("loggingConfiguration") as XmlNode));

        public static EnterpriseLibraryContainer Current
        {
            get { return s_current; }
        }

        /// <summary>Returns the shared instance of the requested type; only LogWriter is known.</summary>
        public T GetInstance<T>()
        {
            if (typeof(T) != typeof(LogWriter))
            {
                throw new InvalidOperationException("No instance of type " + typeof(T).FullName + " can be resolved.");
            }

            return (T)(object)m_logWriter.Value;
        }
    }
}
