/*
 * Flat log shape with a timestamp, a level name, tags held as one string, and dictionaries for
 * context, properties and environment. The constructor creates all three dictionaries so callers
 * can add entries without null checks.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Solrinex.Infrastructure.Logging.Sending.Entities.Logs
{
    public class SolrinexFormattedLog
    {
        public DateTime Timestamp { get; set; }

        public string Message { get; set; }

        public string LogLevel { get; set; }

        public Exception Exception { get; set; }

        public string Tags { get; set; }
        public Dictionary<string, string> Context { get; set; }

        public Dictionary<string, string> Properties { get; set; }

        public Dictionary<string, string> Environment { get; set; }

        public string ApplicationName { get; set; }

        /// <summary>
        /// Only the dictionaries are created here; the string and exception fields stay null until
        /// set.
        /// </summary>
        public SolrinexFormattedLog()
        {
            Context = new Dictionary<string, string>();
            Environment = new Dictionary<string, string>();
            Properties = new Dictionary<string, string>();
        }
    }
}
