/*
 * Log payload that adds a filter key and a routing key to the base message, exception and
 * properties, both serialized as data members.
 */
using System;
using System.Runtime.Serialization;
using Solrinex.Infrastructure.Logging.Sending.Interfaces;

namespace Solrinex.Infrastructure.Logging.Sending.Entities.Data
{
    [Serializable]
    [DataContract]
    public class SolrinexLogMessageData : SolrinexLogData, ISolrinexLogMessageData
    {
        [DataMember]
        public string FilterKey { get ; set ; }
        [DataMember]
        public string RoutingKey { get ; set ; }
    }
}
