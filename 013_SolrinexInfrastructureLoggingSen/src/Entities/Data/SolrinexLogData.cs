/*
 * Base payload of a log entry: message, exception and extra key-value properties, marked for
 * binary, XML and data-contract serialization. The XmlInclude attributes let XmlSerializer handle
 * the web and service-call subclasses through this base type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Solrinex.Infrastructure.Logging.Sending.Entities.Data
{
    [Serializable]
    [XmlInclude(typeof(SolrinexLogWebData))]
    [XmlInclude(typeof(SolrinexLogWcfData))]
    [DataContract]
    public class SolrinexLogData : Interfaces.ISolrinexLogData
    {
        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public Exception Exception { get; set; }

        [DataMember]
        public Dictionary<string, string> AdditionalProperties { get; set; }

        public override string ToString()
        {
            // Properties print as "key: value | " per pair, e.g. "a: 1 | b: 2 | "; a null
            // dictionary prints nothing.
            return $"Message: {Message},  Exception: {Exception}, AdditionalProperties: {AdditionalProperties?.Aggregate(new System.Text.StringBuilder(), (sb, prop) => sb.Append(prop.Key).Append(": ").Append(prop.Value).Append(" | "))}";
        }
    }
}
