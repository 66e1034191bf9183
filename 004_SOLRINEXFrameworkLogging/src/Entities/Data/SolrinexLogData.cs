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
        /// Computed from the subclass on each read; the private setter ignores assigned values. The
        /// XML serializer leaves it out, as it did when the property had no setter.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [XmlIgnore]
        public string AdditionalData { get => GetAdditionalLogData(); private set { } }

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
