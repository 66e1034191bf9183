/*
 * Log payload with one flag, IsRequest, which the base AdditionalData property exposes and the
 * text form appends after the base message.
 */
using System;

namespace SOLRINEX.Framework.Logging.Entities.Data
{
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class RequestLogData : SolrinexLogData
    {
        [System.Runtime.Serialization.DataMember]
        public bool IsRequest { get; set; }

        protected override string GetAdditionalLogData()
        {
            // A bool renders as True or False.
            return $"IsRequest: {IsRequest}";
        }

        public override string ToString()
        {
            return $"{base.ToString()}, {GetAdditionalLogData()}";
        }
    }
}
