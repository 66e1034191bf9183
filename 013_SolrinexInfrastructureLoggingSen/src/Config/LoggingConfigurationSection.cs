/*
 * Holds the logging section with its required channels element and applicationName, and caches one
 * instance per process. Instance loads it once through double-checked locking, and Refresh rereads
 * the configuration file and swaps the cached instance.
 */
using System.Configuration;
using System;

namespace Solrinex.Infrastructure.Logging.Sending.Config
{
    /// <summary>
    /// Section "solrinexLoggingConfiguration" of the application configuration file, cached as a
    /// process-wide singleton.
    /// </summary>
    public class LoggingConfigurationSection : ConfigurationSection
    {
        private const string SectionName = "solrinexLoggingConfiguration";
        private static readonly object Locker = new object();
        /// <summary>
        /// Volatile, so a thread taking the unlocked fast path sees a fully built section.
        /// </summary>
        private static volatile LoggingConfigurationSection _instance;

        public static LoggingConfigurationSection Instance
        {
            get
            {
                if (_instance != null) return _instance;

                lock (Locker)
                {
                    if (_instance == null)
                    {
                        var config = ConfigurationManager.GetSection(SectionName) as LoggingConfigurationSection;
                        if (config == null)
                        {
                            // When the file has no such section, an empty section is cached
                            // instead of null, so Instance never returns null.
                            config = new LoggingConfigurationSection();
                        }
                        _instance = config;
                    }
                }

                return _instance;
            }

        }

        [ConfigurationProperty("channels", IsRequired = true)]
        public LogChannelsConfigurationElement ChannelsElement
        {
            get { return (LogChannelsConfigurationElement)this["channels"]; }
            set { this["channels"] = value; }
        }

        [ConfigurationProperty("applicationName", IsRequired = true)]
        public string ApplicationName
        {
            // Falls back to the app domain's friendly name when the stored value is null.
            get { return (string)this["applicationName"] ?? AppDomain.CurrentDomain.FriendlyName; }
            set { this["applicationName"] = value; }
        }

        internal static LoggingConfigurationSection Refresh()
        {
            // Clears the cached section so the next GetSection reads the file again. The new
            // object replaces the instance under the same lock that Instance uses.
            ConfigurationManager.RefreshSection(SectionName);
            lock (Locker)
            {
                var config = ConfigurationManager.GetSection(SectionName) as LoggingConfigurationSection;
                if (config == null)
                {
                    config = new LoggingConfigurationSection();
                }
                _instance = config;
            }
            return _instance;
        }

    }
}
