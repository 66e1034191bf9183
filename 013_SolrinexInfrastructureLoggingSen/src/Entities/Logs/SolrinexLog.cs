/*
 * Generic log entry that carries a typed payload plus machine, process, OS and application details
 * captured when the entry is built. Process name, machine name and OS facts are read once into
 * static fields, while time, user name and process bitness are read in each constructor call.
 * Severity is serialized as its enum name through a private string property, and GetDataType lists
 * the closed types the data-contract serializer must know for the payload to round-trip.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.Serialization;
using System.Diagnostics.CodeAnalysis;
using Solrinex.Infrastructure.Logging.Sending.Config;
using Solrinex.Infrastructure.Logging.Sending.Entities.Data;
using Solrinex.Infrastructure.Logging.Sending.Enums;
using Solrinex.Infrastructure.Logging.Sending.Interfaces;

namespace Solrinex.Infrastructure.Logging.Sending.Entities.Logs
{
    [Serializable]
    [DataContract]
    [KnownType("GetDataType")]
    public class SolrinexLog<TSolrinexLogDataType> : ISolrinexLog where TSolrinexLogDataType : ISolrinexLogData
    {
        [DataMember]
        public DateTime UtcTime { get; private set; }

        /// <summary>
        /// Not a data member itself; it travels through the LogSeverity string property below.
        /// </summary>
        public LogSeverity Severity { get; set; }

        [DataMember(Name = "Severity")]
        [SuppressMessage("ReSharper", "IdentifierTypo", Justification = "Must be kept as it is for backward compatibility")]
        string LogSeverity
        {
            get => Severity.ToString();
            // Reading back parses the name, e.g. "Error" gives LogSeverity.Error; a string that is
            // neither a member name nor a number throws.
            set => Severity = (Enums.LogSeverity) Enum.Parse(typeof(Enums.LogSeverity), value);
        }

        #region External properties
        [DataMember]
        public string ProcessName { get; private set; }
        [DataMember]
        public Guid? CorrelationId { get; set; }
        [DataMember]
        public string ThreadUserName { get; private set; }
        [DataMember]
        public string MachineName { get; private set; }
        [DataMember]
        public string ApplicationName { get; private set; }
        [DataMember]
        public bool Is64BitProcess { get; private set; }
        [DataMember]
        public string OsPlatform { get; private set; }
        [DataMember]
        public string OsVersion { get; private set; }
        [DataMember]
        public bool OsIs64Bit { get; private set; }
        /// <summary>
        /// Serialized under the lowercase name "tags".
        /// </summary>
        [DataMember(Name = "tags")] 
        public IList<string> Tags { get; set; }
        #endregion

        /// <summary>
        /// The typed field is what the serializer writes, under the name "Data".
        /// </summary>
        [DataMember(Name = "Data")] 
        protected TSolrinexLogDataType _Data;
        public ISolrinexLogData Data
        {
            get => _Data;
            // The setter casts, so assigning a payload of another type throws
            // InvalidCastException.
            set => _Data = (TSolrinexLogDataType) value;
        }

        /// <summary>
        /// Static fields are initialized once for each closed generic form of this class, since
        /// every closed form has its own statics.
        /// </summary>
        private static readonly string _processName = Process.GetCurrentProcess().ProcessName;
        private static readonly string _machineName = Environment.MachineName;
        private static readonly string _osPlatform = Environment.OSVersion.Platform.ToString();
        private static readonly string _osVersion = Environment.OSVersion.VersionString;
        private static readonly bool _osIs64Bit = Environment.Is64BitOperatingSystem;

        public SolrinexLog()
        {
            ProcessName = _processName;

            MachineName = _machineName;
            UtcTime = DateTime.UtcNow;
            ThreadUserName = Environment.UserName;

            // The application name is taken from the logging configuration section in every
            // constructor call.
            ApplicationName = LoggingConfigurationSection.Instance.ApplicationName;
            Is64BitProcess = Environment.Is64BitProcess;
            OsIs64Bit = _osIs64Bit;
            OsPlatform = _osPlatform;
            OsVersion = _osVersion;
        }

        public override string ToString()
        {
            // Tags print comma-joined, and a null list prints as empty.
            return $"UtcTime :{UtcTime},  Severity: {Severity},  Data: {_Data},  ProcessName: {ProcessName},  ThreadUserName: {ThreadUserName}, {nameof(Tags)}: {string.Join(",", Tags ?? new List<string>())}";
        }

        /// <summary>
        /// Named by the KnownType attribute, so it must stay static and return every closed type
        /// that may be sent; a payload type missing here makes data-contract serialization of that
        /// entry fail.
        /// </summary>
        [SuppressMessage("ReSharper", "UnusedMember.Local", Justification = "Called by WCF through reflection")]
        static Type[] GetDataType() => new[]
        {
            typeof(SolrinexLog<SolrinexLogData>), typeof(SolrinexLog<SolrinexLogMessageData>), typeof(SolrinexLog<SolrinexLogWcfData>),
            typeof(SolrinexLog<SolrinexLogWebData>)
        };
    }
}
