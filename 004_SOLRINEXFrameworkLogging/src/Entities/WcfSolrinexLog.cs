/*
 * Log record for a service call that adds the service name, the method and the caller, and appends
 * them after the base text form.
 */
using System;

namespace SOLRINEX.Framework.Logging.Entities
{
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class WcfSolrinexLog : SolrinexLog
    {
        [System.Runtime.Serialization.DataMember]
        public string ServiceName { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string ServiceMethod { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string Caller { get; set; }

        public override string ToString()
        {
            return $@"{base.ToString()}, ServiceName: {ServiceName}, ServiceMethod: {ServiceMethod}, Caller: {Caller}";
        }
    }
}
