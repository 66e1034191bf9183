using System.Xml.Serialization;

namespace SOLRINEX.Framework.Protocol.Base.Protobuf
{
    /// <summary>
    /// Base of proto data messages that route by their own key.
    /// </summary>
    public abstract class ProtoMessage<T> : IProtoMessage<T> where T : IProtoMessage<T>
    {
        private bool m_bIsValid = true;

        public abstract int RoutingKey { get; }

        /// <summary>
        /// True unless set otherwise.
        /// </summary>
        [XmlIgnore]
        public virtual bool IsValid
        {
            get { return m_bIsValid; }
            set { m_bIsValid = value; }
        }
    }
}
