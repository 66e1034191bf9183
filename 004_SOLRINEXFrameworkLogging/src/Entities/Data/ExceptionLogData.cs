/*
 * Log payload carrying an exception's name and stack trace, which the base class exposes through
 * AdditionalData and adds to the text form.
 */
using System;

namespace SOLRINEX.Framework.Logging.Entities.Data
{
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class ExceptionLogData : SolrinexLogData
    {
        [System.Runtime.Serialization.DataMember]
        public string ExceptionName { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string StackTrace { get; set; }

        protected override string GetAdditionalLogData()
        {
            return $"ExceptionName: {ExceptionName}, StackTrace: {StackTrace}";
        }

        public override string ToString()
        {
            // Yields "LogMessage: x, ExceptionName: y, StackTrace: z".
            return $"{base.ToString()}, {GetAdditionalLogData()}";
        }
    }
}
