/*
 * Log record for a web request that adds user id, client IP, request URL and application name, and
 * appends them after the base text form.
 */
using System;

namespace SOLRINEX.Framework.Logging.Entities
{
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class WebSolrinexLog : SolrinexLog
    {
        /// <summary>
        /// Being an int, an unset user id serializes and prints as 0.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public int UserId { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string IP { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string RequestUrl { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string ApplicationName { get; set; }

        public override string ToString()
        {
            return $@"{base.ToString()}, UserId: {UserId}, IP: {IP}, RequestUrl: {RequestUrl}, ApplicationName: {ApplicationName}";
        }
    }
}
