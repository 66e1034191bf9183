/*
 * Log payload for web requests, adding caller IP, request URL, user agent, user id and user name
 * to the base fields. Unlike the service-call payload, these start as null.
 */
using System;
using System.Runtime.Serialization;
using Solrinex.Infrastructure.Logging.Sending.Interfaces;

namespace Solrinex.Infrastructure.Logging.Sending.Entities.Data
{
    [Serializable]
    [DataContract]
    public class SolrinexLogWebData : SolrinexLogData, ISolrinexLogWebData
    {
        [DataMember]
        public string Ip { get; set; }

        [DataMember]
        public string RequestUrl { get; set; }

        [DataMember]
        public string UserAgent { get; set; }

        [DataMember]
        public string UserId { get; set; }

        [DataMember]
        public string Username { get; set; }

        /// <summary>
        /// Appends the web fields after the base text in a fixed order, user fields first.
        /// </summary>
        public override string ToString() => $"{base.ToString()}, UserId: {UserId}, UserName: {Username}, Ip: {Ip}, RequestUrl: {RequestUrl}, UserAgent: {UserAgent}";
    }
}
