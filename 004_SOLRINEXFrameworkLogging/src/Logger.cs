/*
 * Static facade that routes application messages into an Enterprise Library LogWriter. The writer
 * is resolved once from the global container when Logger is first touched. Overloads cascade: the
 * one-argument form uses the "General" category, the two-argument form adds null extended
 * properties, and the three-argument form calls LogMessage with a fixed TraceEventType. Warning,
 * Info and Debug first ask IsLoggingSourceEnabled whether the category's trace source admits that
 * level. Exception, Error and Critical never check. Because the writer is captured only once,
 * LoggerSettings must configure the container before the first use of Logger.
 */
namespace SOLRINEX.Framework.Logging
{
    using System;
    using System.Diagnostics;
    using System.Collections.Generic;
    using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
    using Microsoft.Practices.EnterpriseLibrary.Logging;

    /// <summary>
    ///   Defines log categories
    /// </summary>
    public enum LogCategory
    {
        /// <summary>
        ///   General Log
        /// </summary>
        General,

        /// <summary>
        ///   Business Logic Layer Log
        /// </summary>
        Backend,

        /// <summary>
        ///   Application Layer Log
        /// </summary>
        Application,

        /// <summary>
        ///  Database Layer Log
        /// </summary>
        Database


    }



    /// <summary>
    ///   Encapsulates the logging mechanism and thus hides the underlying log library from the application
    /// </summary>
    public static class Logger
    {
        /// <summary>
        /// Entry title template. For example, category "Database" at Error gives "Database
        /// (Error)".
        /// </summary>
        const string LogTitle = "{0} ({1})";
       
        public static void LogException(object ex)
        {
            // LogCategory.General.ToString() yields "General", the same name LoggerSettings
            // registers by default.
            LogException(ex, LogCategory.General.ToString());
        }

        public static void LogException(object ex, string category)
        {
            LogException(ex, category, null);
        }

        public static void LogException(object ex, string category, IDictionary<string, object> extendedProperties)
        {
            // Exceptions are logged at Critical, and no level check is made, so they are always
            // handed to the writer.
            LogMessage(ex, category, TraceEventType.Critical, extendedProperties);
        }

        /// <summary>
        /// Logs at Critical, exactly as the string-category LogCriticalFormat does.
        /// </summary>
        public static void LogEExceptionFormat(string category, string sFormat, params Object[] args)
        {
            logFormattedMessage(category, TraceEventType.Critical, sFormat, args);
        }

        public static void LogCriticalFormat(string category, string sFormat, params object[] args)
        {
            logFormattedMessage(category, TraceEventType.Critical, sFormat, args);
        }

        public static void LogCriticalFormat(LogCategory category, string sFormat, params object[] args)
        {
            logFormattedMessage(category.ToString(), TraceEventType.Critical, sFormat, args);
        }

        public static void LogError(object oMsg)
        {
            LogError(oMsg, LogCategory.General.ToString());
        }

        public static void LogError(object oMsg, string category)
        {
            LogError(oMsg, category, null);
        }

        public static void LogError(object oMsg, string category, IDictionary<string, object> extendedProperties)
        {
            LogMessage(oMsg, category, TraceEventType.Error, extendedProperties);
        }

        public static void LogErrorFormat(string category, string sFormat, params object[] args)
        {
            logFormattedMessage(category, TraceEventType.Error, sFormat, args);
        }

        public static void LogWarning(object oMsg)
        {
            LogWarning(oMsg, LogCategory.General.ToString());
        }

        public static void LogWarning(object oMsg, string category)
        {
            LogWarning(oMsg, category, null);
        }

        public static void LogWarning(object oMsg, string category, IDictionary<string, object> extendedProperties)
        {
            // A category with no configured trace source, or one whose level excludes Warning, is
            // dropped silently before any LogEntry is built.
            if (!IsLoggingWarningEnabled(category))
                return;

            LogMessage(oMsg, category, TraceEventType.Warning, extendedProperties);
        }

        public static void LogWarningFormat(string category, string sFormat, params object[] args)
        {
            // Checking before logFormattedMessage means string.Format is not run for disabled
            // categories.
            if (!IsLoggingWarningEnabled(category))
                return;

            logFormattedMessage(category, TraceEventType.Warning, sFormat, args);
        }

        public static void LogInfo(object oMsg)
        {
            LogInfo(oMsg, LogCategory.General.ToString());
        }

        public static void LogInfo(object oMsg, string category)
        {
            LogInfo(oMsg, category, null);
        }

        public static void LogInfo(object oMsg, string category, IDictionary<string, object> extendedProperties)
        {
            if (!IsLoggingInfoEnabled(category))
                return;
            
            LogMessage(oMsg, category, TraceEventType.Information, extendedProperties);
        }

        public static void LogInfoFormat(string category, string sFormat, params object[] args)
        {
            // Same gate as LogInfo, applied before the message is formatted.
            if (!IsLoggingInfoEnabled(category))
                return;

            logFormattedMessage(category, TraceEventType.Information, sFormat, args);
        }

        public static void LogDebug(object oMsg)
        {
            LogDebug(oMsg, LogCategory.General.ToString());
        }

        public static void LogDebug(object oMsg, string category)
        {
            LogDebug(oMsg, category, null);
        }

        public static void LogDebug(object oMsg, string category, IDictionary<string, object> extendedProperties)
        {
            // Debug maps to TraceEventType.Verbose, so the category's source level must include
            // Verbose.
            if (!IsLoggingVerboseEnabled(category))
                return;

            LogMessage(oMsg, category, TraceEventType.Verbose, extendedProperties);
        }

        public static void LogDebugFormat(string category, string sFormat, params object[] args)
        {
            if (!IsLoggingVerboseEnabled(category))
                return;

            logFormattedMessage(category, TraceEventType.Verbose, sFormat, args);
        }

        public static void LogDebugFormat(LogCategory category, string sFormat, params object[] args)
        {
            // Converts the enum to its name and reuses the string overload, including its Verbose
            // check.
            LogDebugFormat(category.ToString(), sFormat, args);
        }

        public static void LogMessage(object oMsg, string category, TraceEventType eventType, IDictionary<string, object> extendedProperties)
        {
            // Enterprise Library's LogEntry takes message, category, priority, event id, severity,
            // title and extended properties in that order. Priority and event id are both fixed at
            // 0 here.
            var logEntry = new LogEntry(oMsg, category, 0, 0, eventType, string.Format(LogTitle, category, eventType), extendedProperties);

            writer.Write(logEntry);
        }

        static void logFormattedMessage(string category, TraceEventType eventType, string sFormat, params Object[] args)
        {
            // string.Format throws FormatException when sFormat refers to more arguments than args
            // holds.
            LogMessage(string.Format(sFormat, args), category, eventType, null);            
        }

        public static bool IsTracingEnabled
        {
            // Delegates straight to the shared writer.
            get { return writer.IsTracingEnabled(); }
        }

        public static bool IsLoggingEnabled
        {
            get { return writer.IsLoggingEnabled(); }
        }

        public static bool IsLoggingInfoEnabled(string category)
        {
            return IsLoggingSourceEnabled(category, SourceLevels.Information);
        }

        public static bool IsLoggingWarningEnabled(string category)
        {
            return IsLoggingSourceEnabled(category, SourceLevels.Warning);
        }

        public static bool IsLoggingVerboseEnabled(string category)
        {
            return IsLoggingSourceEnabled(category, SourceLevels.Verbose);
        }

        /// <summary>
        /// SourceLevels values are cumulative flags, so the test asks whether every bit of the
        /// requested level is set. For example, a source at Warning (7) asked about Information
        /// (15) gives 7 &amp; 15 = 7, which is not 15, so the result is false.
        /// </summary>
        public static bool IsLoggingSourceEnabled(string category, System.Diagnostics.SourceLevels sourceLevel)
        {
            LogSource logSource;
            // TryGetValue makes an unknown category name return false instead of throwing.
            return writer.TraceSources.TryGetValue(category, out logSource) && (logSource.Level & sourceLevel) == sourceLevel;
        }
                
        /// <summary>
        /// Assigned only in the static constructor, so later replacements of
        /// EnterpriseLibraryContainer.Current do not reach it.
        /// </summary>
        static readonly LogWriter writer;

        /// <summary>
        /// Initializes static members of the <see cref="Logger"/> class.
        /// </summary>
        static Logger()
        {
            try
            {                
                // Runs on first access to any Logger member and resolves whatever LogWriter the
                // current container provides at that moment.
                writer = EnterpriseLibraryContainer.Current.GetInstance<LogWriter>();
            }
            catch (Exception ex)
            {
                // Writes to the Windows event log under this source name before rethrowing. The
                // rethrow makes the type initializer fail, and every later use of Logger then
                // throws TypeInitializationException.
                EventLog.WriteEntry("SOLRINEX.Framework.Logging", string.Format("Error Initializing Logger. Error: {0}", ex.Message));
                throw;
            }
        }
    }

    /// <summary>
    /// Defines how logging information is routed for filtering and output
    /// </summary>
    public enum LogType { EventViewer, FlatFile, RollingFile, Console };
}
