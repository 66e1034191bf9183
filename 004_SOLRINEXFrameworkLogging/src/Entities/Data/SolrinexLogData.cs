using System;
using System.Xml.Serialization;

namespace SOLRINEX.Framework.Logging.Entities.Data
{
    /// <summary>
    /// XmlInclude lets the XML serializer accept the request and exception data subclasses here.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(RequestLogData))]
    [XmlInclude(typeof(ExceptionLogData))]
    [System.Runtime.Serialization.DataContract]
    public class SolrinexLogData
    {
        [System.Runtime.Serialization.DataMember]
        public string LogMessage { get; set; }

        /// <summary>
        /// Computed from the subclass on each read and has no setter.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string AdditionalData => GetAdditionalLogData();

        /// <summary>
        /// Base data adds nothing; subclasses override this to add their own fields.
        /// </summary>
        protected virtual string GetAdditionalLogData()
        {
            return string.Empty;
        }

        public override string ToString()
        {
            return $"LogMessage: {LogMessage}";
        }
    }
}
