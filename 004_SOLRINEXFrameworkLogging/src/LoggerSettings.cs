/*
 * Builds Enterprise Library logging configuration in code through the fluent builder. Categories,
 * listeners and formatters accumulate across calls in static dictionaries. Each public Set*Logger
 * overload fills in defaults and calls SetLogger. SetLogger normalizes empty input, dispatches to
 * an Add*Logger that attaches a listener to each category, and then replaces the global container
 * with one built from the whole accumulated configuration. File listeners are keyed by path, and
 * event log and console listeners by a per-category name, so repeat calls attach the existing
 * listener as a shared one. One Counter keeps generated listener and formatter names distinct.
 */
namespace SOLRINEX.Framework.Logging
{
    using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
    using Microsoft.Practices.EnterpriseLibrary.Common.Configuration.Fluent;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Diagnostics;

    /// <summary>
    /// The member name reaches CustomConsoleTraceListener as init data, and only Trace selects
    /// System.Diagnostics.Trace output.
    /// </summary>
    public enum TraceTarget
    {
        Console,
        Trace
    }

    public static class LoggerSettings
    {
        /// <summary>
        /// Holds the boxed LogCategory.General value. Categories are always turned into names with
        /// ToString, so enum values and plain strings can be mixed.
        /// </summary>
        internal static readonly Collection<object> DefaultCategories = new Collection<object>();
        /// <summary>
        /// Text formatter template written in Enterprise Library's token syntax. It is used
        /// whenever the caller's format is null or empty.
        /// </summary>
        internal const string DefaultFormat = "{timestamp(FixedFormatISOInternationalDate)} {timestamp(FixedFormatTime)}{tab}{category}{tab}{message}";
        static readonly IConfigurationSourceBuilder CurrentConfigSource = new ConfigurationSourceBuilder();
        /// <summary>
        /// One logging-configuration root from the shared builder; every category declared in
        /// GetCategoryConfiguration hangs off it.
        /// </summary>
        static readonly ILoggingConfigurationStart CurrrentLogConfig = CurrentConfigSource.ConfigureLogging();
        static readonly Dictionary<string, ILoggingConfigurationCustomCategoryStart> CategoryConfiguration = new Dictionary<string, ILoggingConfigurationCustomCategoryStart>();
        static readonly Dictionary<string, IFormatterBuilder> FormatterConfiguration = new Dictionary<string, IFormatterBuilder>();
        /// <summary>
        /// Maps a listener key to its listener name. For flat and rolling files the key is the file
        /// path; for event log and console listeners the key equals the name.
        /// </summary>
        static readonly Dictionary<string, string> ListenerConfiguration = new Dictionary<string, string>();
        /// <summary>
        /// Shared by flat-file, rolling-file and formatter names. On fresh state, a flat-file call
        /// with a new format takes 0 for "FlatFileListener0" first and then 1 for "TextFormat1".
        /// </summary>
        static int Counter = 0;
        static LoggerSettings()
        {
            DefaultCategories.Add(LogCategory.General);
        }

        public static void SetConsoleLogger()
        {
            SetConsoleLogger(DefaultCategories);
        }
        public static void SetConsoleLogger(string format)
        {
            SetConsoleLogger(DefaultCategories, format);
        }
        public static void SetConsoleLogger(Collection<object> categories)
        {
            SetConsoleLogger(categories, DefaultFormat);
        }
        public static void SetConsoleLogger(Collection<object> categories, string format)
        {
            SetConsoleLogger(categories, format, TraceTarget.Console);
        }

        public static void SetConsoleLogger(Collection<object> categories, string format, TraceTarget target)
        {
            SetLogger(LogType.Console, categories, format, target);
        }

        public static void SetEventLogLogger()
        {
            SetEventLogLogger(DefaultCategories);
        }
        public static void SetEventLogLogger(string format)
        {
            SetEventLogLogger(DefaultCategories, format);
        }
        public static void SetEventLogLogger(Collection<object> categories)
        {
            SetEventLogLogger(categories, DefaultFormat);
        }
        public static void SetEventLogLogger(Collection<object> categories, string format)
        {
            SetLogger(LogType.EventViewer, categories, format);
        }

        public static void SetFlatFileLogger(string filePath)
        {
            SetFlatFileLogger(filePath, DefaultCategories, DefaultFormat);
        }
        public static void SetFlatFileLogger(string filePath, string format)
        {
            SetFlatFileLogger(filePath, DefaultCategories, format);
        }
        public static void SetFlatFileLogger(string filePath, Collection<object> categories)
        {
            SetFlatFileLogger(filePath, categories, DefaultFormat);
        }
        public static void SetFlatFileLogger(string filePath, Collection<object> categories, string format)
        {
            // Rejected here so that AddFlatFileLogger can rely on logConfigInfo[0] being a
            // non-empty path.
            if (string.IsNullOrEmpty(filePath))
                throw new System.ArgumentException("FilePath is required");

            SetLogger(LogType.FlatFile, categories, format, filePath);
        }

        public static void SetRollingFileLogger(string filePath, int rollFileSize, string format)
        {
            SetRollingFileLogger(filePath, rollFileSize, DefaultCategories, format);
        }
        public static void SetRollingFileLogger(string filePath, int rollFileSize, Collection<object> categories)
        {
            SetRollingFileLogger(filePath, rollFileSize, categories, DefaultFormat);
        }
        public static void SetRollingFileLogger(string filePath, int rollFileSize, Collection<object> categories, string format)
        {
            if (string.IsNullOrEmpty(filePath))
                throw new System.ArgumentException("FilePath is required");

            // A zero size becomes 10000; any other value, negative included, is passed through
            // unchanged.
            if (rollFileSize == 0)
                rollFileSize = 10000;

            SetLogger(LogType.RollingFile, categories, format, filePath, rollFileSize);
        }

        internal static void SetLogger(LogType logType, Collection<object> categories, string format, params object[] logConfigInfo)
        {
            // Null or empty collections fall back to the "General" category.
            if (categories == null || categories.Count == 0)
                categories = DefaultCategories;

            if (string.IsNullOrEmpty(format))
                format = DefaultFormat;

            switch (logType)
            {
                case LogType.EventViewer:
                    AddEventViewerLogger(categories, format);
                    break;

                case LogType.FlatFile:
                    AddFlatFileLogger(categories, format, logConfigInfo);
                    break;

                case LogType.RollingFile:
                    AddRollingFileLogger(categories, format, logConfigInfo);
                    break;

                // Expects logConfigInfo[0] to hold a TraceTarget, which every SetConsoleLogger
                // overload supplies.
                case LogType.Console:
                    AddConsoleLogger(categories, format, logConfigInfo);
                    break;

                // Passes TraceTarget.Console explicitly, because logConfigInfo may be empty for a
                // LogType value outside the named members.
                default:
                    AddConsoleLogger(categories, format, TraceTarget.Console);
                    break;
            }

            // The builder writes its entire accumulated configuration into this empty source, and
            // a new default container built from it replaces the global one. Every call therefore
            // reflects all listeners added so far, but a LogWriter already resolved elsewhere
            // keeps the older configuration.
            var logMessage = new DictionaryConfigurationSource();
            CurrentConfigSource.UpdateConfigurationWithReplace(logMessage);
            EnterpriseLibraryContainer.Current = EnterpriseLibraryContainer.CreateDefaultContainer(logMessage);
        }

        static void AddFlatFileLogger(IEnumerable<object> categories, string format, params object[] flatFileConfigInfo)
        {
            // Index 0 is the path supplied by SetFlatFileLogger.
            string filePath = (string)flatFileConfigInfo[0];

            foreach (var category in categories)
            {
                // A path already seen is attached as a shared listener. One listener therefore
                // serves each file, and the format of the later call is ignored for that file.
                if (ListenerConfiguration.ContainsKey(filePath))
                    GetCategoryConfiguration(category.ToString()).SendTo.SharedListenerNamed(ListenerConfiguration[filePath]);
                else
                {
                    var flatListenerName = "FlatFileListener" + Counter++;
                    GetCategoryConfiguration(category.ToString()).SendTo.FlatFile(flatListenerName).ToFile(filePath).FormatWith(GetFormatterConfiguration(format)).WithHeader("").WithFooter("");
                    ListenerConfiguration.Add(filePath, flatListenerName);
                }
            }
        }

        static void AddRollingFileLogger(IEnumerable<object> categories, string format, params object[] rollingFileConfigInfo)
        {
            // The size was boxed by SetRollingFileLogger's params call and is unboxed back to int
            // here.
            string filePath = (string)rollingFileConfigInfo[0];
            int rollFileSize = (int)rollingFileConfigInfo[1];

            foreach (var category in categories)
            {
                // As with flat files, a known path reuses its listener, so a later call's size and
                // format do not change it.
                if (ListenerConfiguration.ContainsKey(filePath))
                    GetCategoryConfiguration(category.ToString()).SendTo.SharedListenerNamed(ListenerConfiguration[filePath]);
                else
                {
                    var rollingFileListenerName = "RollingFileListener" + Counter++;
                    GetCategoryConfiguration(category.ToString()).SendTo
                                                                .RollingFile(rollingFileListenerName)
                                                                .RollAfterSize(rollFileSize)
                                                                .ToFile(filePath)
                                                                .FormatWith(GetFormatterConfiguration(format))
                                                                .WithHeader("")
                                                                .WithFooter("");
                    ListenerConfiguration.Add(filePath, rollingFileListenerName);
                }
            }
        }

        static void AddEventViewerLogger(IEnumerable<object> categories, string format)
        {
            foreach (var category in categories)
            {
                // Each category gets its own event log listener name, for example
                // "EventLogListenerGeneral".
                var eventViewerName = "EventLogListener" + category;
                if (ListenerConfiguration.ContainsKey(eventViewerName))
                    GetCategoryConfiguration(category.ToString()).SendTo.SharedListenerNamed(eventViewerName);
                else
                {
                    GetCategoryConfiguration(category.ToString()).SendTo.EventLog(eventViewerName).FormatWith(GetFormatterConfiguration(format));
                    ListenerConfiguration.Add(eventViewerName, eventViewerName);
                }
            }
        }

        static void AddConsoleLogger(IEnumerable<object> categories, string format, params object[] logOptions)
        {
            // For example, TraceTarget.Trace becomes "Trace", which UsingInitData hands to the
            // listener's constructor.
            string output = logOptions[0].ToString();
            foreach (var category in categories)
            {
                var customTraceListenerName = "CustomConsoleTraceListener" + category;
                if (ListenerConfiguration.ContainsKey(customTraceListenerName))
                    GetCategoryConfiguration(category.ToString()).SendTo.SharedListenerNamed(customTraceListenerName);
                else
                {
                    // TraceOptions.None keeps extra trace fields from being added to each line, so
                    // only the formatter's output is written.
                    GetCategoryConfiguration(category.ToString()).SendTo.Custom<CustomConsoleTraceListener>(customTraceListenerName).FormatWith(GetFormatterConfiguration(format)).WithTraceOptions(TraceOptions.None).UsingInitData(output);

                    ListenerConfiguration.Add(customTraceListenerName, customTraceListenerName);
                }
            }
        }


        static ILoggingConfigurationCustomCategoryStart GetCategoryConfiguration(string categoryName)
        {
            // Caching ensures LogToCategoryNamed is called once per name, so later listeners are
            // added to the same category builder.
            if (!CategoryConfiguration.ContainsKey(categoryName))
                CategoryConfiguration.Add(categoryName, CurrrentLogConfig.LogToCategoryNamed(categoryName));

            return CategoryConfiguration[categoryName];
        }

        static IFormatterBuilder GetFormatterConfiguration(string format)
        {
            // Keyed by template text, so calls with an identical template share one named text
            // formatter.
            if (!FormatterConfiguration.ContainsKey(format))
                FormatterConfiguration.Add(format, new FormatterBuilder().TextFormatterNamed("TextFormat" + Counter++).UsingTemplate(format));

            return FormatterConfiguration[format];
        }
    }
}
