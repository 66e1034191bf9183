using System;
using System.Xml;

using SOLRINEX.Framework.Protocol.App.Interface.Message;
using SOLRINEX.Framework.Protocol.App.Interface.Messages.Proto;
using SOLRINEX.Framework.Protocol.Base;
using SOLRINEX.Framework.Protocol.Base.Message;
using SOLRINEX.Framework.Protocol.Base.Protobuf;
using SOLRINEX.Framework.Protocol.Base.Serialization;

namespace SOLRINEX.Framework.Protocol.App.Message
{
    /// <summary>
    /// Application message whose buffer is the protobuf form of its Data. The times and the
    /// routing key are those of the Data.
    /// </summary>
    /// <typeparam name="T">The root payload type; the payload itself may be any type derived from it.</typeparam>
    public abstract class BaseProtoMessage<T> : BaseMessage, IAppMessage
        where T : class, IProtoMessage<T>, IAppData
    {
        #region Constructors
        /// <summary>
        /// An empty message, without Data until ReadXml fills it.
        /// </summary>
        protected BaseProtoMessage(IAppMessageInfo msgInfo)
            : base(msgInfo.MessageTypeName, msgInfo.MessageTypeId)
        {
        }

        protected BaseProtoMessage(IAppMessageInfo msgInfo, T data)
            : base(msgInfo.MessageTypeName, msgInfo.MessageTypeId)
        {
            Data = data;
            FieldsToBuffer();
        }

        protected BaseProtoMessage(IAppMessageInfo msgInfo, byte[] byarrBuffer)
            : base(msgInfo.MessageTypeName, msgInfo.MessageTypeId, byarrBuffer)
        {
            BufferToFields();
        }
        #endregion // Constructors

        #region Properties
        public T Data
        {
            get;
            private set;
        }

        public override DateTime MessageTime
        {
            get { return Data != null ? Data.MessageTime : base.MessageTime; }
            set { base.MessageTime = value; }
        }

        public DateTime MessageReceiveTime
        {
            get { return Data != null ? Data.MessageReceiveTime : DateTime.MinValue; }
        }

        public override uint RoutingKey
        {
            get { return Data != null ? (uint)Data.RoutingKey : base.RoutingKey; }
        }
        #endregion // Properties

        #region Buffer handling
        protected override void FieldsToBuffer()
        {
            Buffer = Data != null ? Data.ProtoSerialize() : new byte[0];
        }

        protected override void BufferToFields()
        {
            Data = Buffer.ProtoDeserialize<T>();
        }
        #endregion // Buffer handling

        #region IXmlSerializable
        /// <summary>
        /// The Data follows the header as one element named after the root payload type.
        /// </summary>
        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);

            reader.ReadToElement(typeof(T).Name);
            Data = (T)reader.XmlDeserialize(typeof(T));

            FieldsToBuffer();
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);

            Data.XmlSerialize(writer, typeof(T));
        }
        #endregion // IXmlSerializable

        #region Object Override
        public override string ToString()
        {
            return string.Format("{0}, Data:{1}", base.ToString(), Data);
        }
        #endregion // Object Override
    }
}
