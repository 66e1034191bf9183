/*
 * Base log record holding time, severity, payload and origin details. XmlInclude lets the XML
 * serializer handle the web and WCF subclasses through this type. The text form nests the
 * payload's own ToString output.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using SOLRINEX.Framework.Logging.Entities.Data;

namespace SOLRINEX.Framework.Logging.Entities
{
    [Serializable]
    [XmlInclude(typeof(WebSolrinexLog))]
    [XmlInclude(typeof(WcfSolrinexLog))]
    [System.Runtime.Serialization.DataContract]
    public class SolrinexLog
    {
        [System.Runtime.Serialization.DataMember]
        public DateTime UtcTime { get; set; }

        [System.Runtime.Serialization.DataMember]
        public LogSeverity Severity { get; set; }

        [System.Runtime.Serialization.DataMember]
        public SolrinexLogData Data { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string ServerName { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string ProcessName { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string RequestId { get; set; }

        /// <summary>
        /// Skipped by the XML serializer, and by data contract serialization because it has no
        /// DataMember.
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, string> AdditionalProperties { get; set; }

        public override string ToString()
        {
            // A null dictionary is reported as 0 attributes.
            return $@"UtcTime :{UtcTime}, Severity: {Severity}, Data: {Data}, ServerName: {ServerName}, ProcessName: {ProcessName}, RequestId: {RequestId}, NumOfAdditionalAttributes: {AdditionalProperties?.Count ?? 0}";
        }
    }
}
