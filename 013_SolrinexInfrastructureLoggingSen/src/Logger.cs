/*
 * Central logger that fans each entry out to every configured channel. The static constructor
 * builds the channel table from the configuration section by reflection and starts a watcher on
 * the executable's config file; when that file changes, OnFileChanged reloads the section, creates
 * new channels, updates or stops existing ones and swaps in a fresh dictionary. Instances only
 * hold an app-details object that builds entries, and every Log overload ends in SendLogMessage,
 * which reads the current dictionary once and hands the entry to each channel.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using Solrinex.Infrastructure.Logging.Sending.AppLogDetails;
using Solrinex.Infrastructure.Logging.Sending.Config;
using Solrinex.Infrastructure.Logging.Sending.Enums;
using Solrinex.Infrastructure.Logging.Sending.Interfaces;

namespace Solrinex.Infrastructure.Logging.Sending
{
    public class Logger : ILogger
    {
        private readonly AppLogDetailsBase _appLogDetails;
        /// <summary>
        /// Static, so it is shared by all instances; replaced on each reload.
        /// </summary>
        private static LoggingConfigurationSection _config = LoggingConfigurationSection.Instance;
        /// <summary>
        /// Stays null if the watcher could not be set up in the static constructor.
        /// </summary>
        private static readonly FileSystemWatcher Watcher;
        /// <summary>
        /// Volatile because the watcher callback replaces the whole dictionary from another thread;
        /// a dictionary is only filled before it is published, and afterwards it is replaced, not
        /// changed.
        /// </summary>
        private static volatile Dictionary<string, ILogChannel> _channels;
        /// <summary>
        /// Diagnostics sink for failures inside the logging pipeline itself.
        /// </summary>
        protected static ILoggingLogger _loggingLogger;
        public const string ContextPropertyPrefix = "context.";

        static Logger()
        {
            // Created first so that failures while building channels below can be reported.
            _loggingLogger = _loggingLogger ?? new LoggingLogger();

            _channels = new Dictionary<string, ILogChannel>();

            if (_config?.ChannelsElement != null)
            {
                foreach (var senderConfig in _config.ChannelsElement.Channels)
                {
                    try
                    {
                        // Each channel is built from its configured type name through a
                        // constructor taking its config; a type that cannot be resolved, a
                        // constructor that throws or a duplicate name only logs an error and skips
                        // that channel.
                        var logChannel = Activator.CreateInstance(Type.GetType(senderConfig.Type), senderConfig) as ILogChannel;
                        _channels.Add(senderConfig.Name, logChannel);
                    }
                    catch (Exception ex)
                    {
                        _loggingLogger.LogError(string.Format("Unable to create log channel: {0}. Exception: {1}", senderConfig.Name, ex));
                    }
                }
            }

            try
            {
                // Example: for C:\app\svc.exe.config the file name is svc.exe.config and the
                // watched directory is C:\app\, the text before the file name.
                var configFile = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).FilePath;
                var configFileName = Path.GetFileName(configFile);

                // The FileSystemWatcher path must end with '\'
                var watcherDir = configFile.Substring(0, configFile.IndexOf(configFileName, StringComparison.InvariantCultureIgnoreCase));

                Watcher = new FileSystemWatcher
                {
                    Path = watcherDir,
                    Filter = configFileName,
                    NotifyFilter = NotifyFilters.LastWrite | NotifyFilters.LastAccess,
                    EnableRaisingEvents = true
                };

                Watcher.Changed += OnFileChanged;
            }
            catch (Exception ex)
            {
                _loggingLogger.LogError(string.Format("An exception occured while defining the config watcher.{0}{1}", Environment.NewLine, ex));
                // Channels loaded above still work; only live reload is lost.
                Watcher = null;
            }
        }

        private static void OnFileChanged(object sender, FileSystemEventArgs args)
        {
            // Events are switched off during the reload, since one save can raise several Changed
            // events, and switched back on at the end even when the reload throws.
            Watcher.EnableRaisingEvents = false;

            try
            {
                _config = LoggingConfigurationSection.Refresh();

                if (_config?.ChannelsElement != null)
                {
                    // Works on a copy so senders iterating the current dictionary never see it
                    // change mid-loop.
                    var channels = new Dictionary<string, ILogChannel>(_channels);
                    // Only names not yet present get new channel instances; existing channels keep
                    // their objects and are reconfigured below.
                    foreach (var senderConfig in _config.ChannelsElement.Channels.Where(c => !channels.ContainsKey(c.Name)))
                    {
                        try
                        {
                            var logChannel = Activator.CreateInstance(Type.GetType(senderConfig.Type), senderConfig) as ILogChannel;
                            channels.Add(senderConfig.Name, logChannel);
                        }
                        catch (Exception ex)
                        {
                            _loggingLogger.LogError(string.Format("Unable to create log channel: {0}. Exception: {1}", senderConfig.Name, ex));
                        }
                    }

                    var deletedChannels = new List<string>();
                    foreach (var logSenderName in channels.Keys)
                    {
                        // SingleOrDefault throws if two configured channels share this name; that
                        // lands in the outer catch and the previous dictionary stays published.
                        var refreshedSenderConfig = _config.ChannelsElement.Channels.SingleOrDefault(sc => sc.Name == logSenderName);

                        if (refreshedSenderConfig != null)
                        {
                            // New channels created above are passed here too, so they receive
                            // their config a second time.
                            channels[logSenderName].UpdateConfiguration(refreshedSenderConfig);
                        }
                        else
                        {
                            // Channels missing from the reloaded config are stopped and collected,
                            // then removed after this loop because the key collection cannot
                            // change while it is being enumerated.
                            channels[logSenderName].Stop();
                            deletedChannels.Add(logSenderName);
                        }
                    }

                    foreach (var deletedChannel in deletedChannels)
                    {
                        channels.Remove(deletedChannel);
                    }

                    // Publishing a fresh reference lets sends already in progress finish on the
                    // old dictionary.
                    _channels = channels;
                }
            }
            catch (Exception ex)
            {
                _loggingLogger.LogError(string.Format("An exception occured while refreshing the configuration.{0}{1}", Environment.NewLine, ex));
            }

            Watcher.EnableRaisingEvents = true;
        }

        public Logger(AppLogDetailsBase appLogDetails)
        {
            if (appLogDetails == null)
            {
                // Every Log method builds entries through this object, so it is required up front.
                throw new ArgumentNullException(nameof(appLogDetails));
            }

            _appLogDetails = appLogDetails;
        }

        public virtual void SendLogMessage(ISolrinexLog log)
        {
            if (log == null)
            {
                // A null entry is dropped without any report.
                return;
            }

            try
            {
                // Reads the volatile field once so a reload during the loop cannot swap the
                // dictionary under it.
                var channels = _channels;
                foreach (var logChannelKey in channels.Keys)
                {
                    channels[logChannelKey].SendLogMessage(log);
                }
            }
            catch (Exception ex)
            {
                // An exception from one channel stops delivery to the channels not yet reached; it
                // is reported here and not rethrown.
                _loggingLogger.LogException(ex);
                _loggingLogger.LogError(string.Format("An exception was thrown when calling SendLogMessage.{0}Log: {1}.", Environment.NewLine, log));
            }
        }

        #region Log methods without tags

        /// <summary>
        /// The untagged helpers fix the severity and pass null tags to entry creation, so channels
        /// with tag filters reject these entries.
        /// </summary>
        public void LogCritical(string message, Dictionary<string, string> additionalProperties = null, Guid? correlationId = null)
        {
            Log(message, LogSeverity.Critical, additionalProperties, correlationId);
        }

        public void LogError(string message, Dictionary<string, string> additionalProperties = null, Guid? correlationId = null)
        {
            Log(message, LogSeverity.Error, additionalProperties, correlationId);
        }

        public void LogWarning(string message, Dictionary<string, string> additionalProperties = null, Guid? correlationId = null)
        {
            Log(message, LogSeverity.Warning, additionalProperties, correlationId);
        }

        public void LogInfo(string message, Dictionary<string, string> additionalProperties = null, Guid? correlationId = null)
        {
            Log(message, LogSeverity.Info, additionalProperties, correlationId);
        }

        public void LogDebug(string message, Dictionary<string, string> additionalProperties = null, Guid? correlationId = null)
        {
            Log(message, LogSeverity.Debug, additionalProperties, correlationId);
        }

        public void LogException(Exception ex, string message = null, LogSeverity severity = LogSeverity.Critical, Dictionary<string, string> additionalProperties = null, Guid? correlationId = null)
        {
            // With no message given, the exception's own message is used; with a null exception as
            // well, the message is null.
            var solrinexLog = _appLogDetails.CreateSolrinexLogEntry(string.IsNullOrEmpty(message) ? ex?.Message : message, severity, correlationId, additionalProperties, null);
            // Set after creation, which needs the created entry to carry a payload.
            solrinexLog.Data.Exception = ex;
            SendLogMessage(solrinexLog);
        }

        public void Log(string message, LogSeverity severity, Dictionary<string, string> additionalProperties = null, Guid? correlationId = null)
        {
            var solrinexLog = _appLogDetails.CreateSolrinexLogEntry(message, severity, correlationId, additionalProperties, null);
            SendLogMessage(solrinexLog);
        }

        #endregion

        #region Log methods with tags

        /// <summary>
        /// The tagged helpers mirror the untagged ones, passing the tags on to entry creation,
        /// where channel tag filters later check them.
        /// </summary>
        public void LogCritical(string message, IList<string> tags, Dictionary<string, string> additionalProperties = null, Guid? correlationId = null)
        {
            Log(message, LogSeverity.Critical, tags, additionalProperties, correlationId);
        }

        public void LogError(string message, IList<string> tags, Dictionary<string, string> additionalProperties = null, Guid? correlationId = null)
        {
            Log(message, LogSeverity.Error, tags, additionalProperties, correlationId);
        }

        public void LogWarning(string message, IList<string> tags, Dictionary<string, string> additionalProperties = null, Guid? correlationId = null)
        {
            Log(message, LogSeverity.Warning, tags, additionalProperties, correlationId);
        }

        public void LogInfo(string message, IList<string> tags, Dictionary<string, string> additionalProperties = null, Guid? correlationId = null)
        {
            Log(message, LogSeverity.Info, tags, additionalProperties, correlationId);
        }

        public void LogDebug(string message, IList<string> tags, Dictionary<string, string> additionalProperties = null, Guid? correlationId = null)
        {
            Log(message, LogSeverity.Debug, tags, additionalProperties, correlationId);
        }

        public void LogException(Exception ex, IList<string> tags, string message = null, LogSeverity severity = LogSeverity.Critical, Dictionary<string, string> additionalProperties = null, Guid? correlationId = null)
        {
            // Same message fallback as the untagged overload, with the tags added to the entry.
            var solrinexLog = _appLogDetails.CreateSolrinexLogEntry(string.IsNullOrEmpty(message) ? ex?.Message : message, severity, correlationId, additionalProperties, tags);
            solrinexLog.Data.Exception = ex;
            SendLogMessage(solrinexLog);
        }

        public void Log(string message, LogSeverity severity, IList<string> tags, Dictionary<string, string> additionalProperties = null, Guid? correlationId = null)
        {
            var solrinexLog = _appLogDetails.CreateSolrinexLogEntry(message, severity, correlationId, additionalProperties, tags);
            SendLogMessage(solrinexLog);
        }

        #endregion
    }
}
