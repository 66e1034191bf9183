/*
 * Log payload for service calls, adding client, service name, method and URL to the base fields.
 * All four start as empty strings rather than null.
 */
using System;
using System.Runtime.Serialization;
using Solrinex.Infrastructure.Logging.Sending.Interfaces;

namespace Solrinex.Infrastructure.Logging.Sending.Entities.Data
{
    [Serializable]
    [DataContract]
    public class SolrinexLogWcfData : SolrinexLogData, ISolrinexLogWcfData
    {
        [DataMember]
        public string Client { get; set; } = string.Empty;

        [DataMember]
        public string ServiceName { get; set; } = string.Empty;

        [DataMember]
        public string ServiceMethod { get; set; } = string.Empty;

        [DataMember]
        public string Url { get; set; } = string.Empty;

        /// <summary>
        /// Appends the four service fields after the base text, with the client last.
        /// </summary>
        public override string ToString() => $"{base.ToString()}, ServiceName: {ServiceName}, ServiceMethod: {ServiceMethod}, Url: {Url}, Client: {Client}";
    }
}
