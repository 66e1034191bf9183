using System;
using System.Xml;

using SOLRINEX.Framework.Protocol.App.Interface.Message;
using SOLRINEX.Framework.Protocol.Base.Message;
using SOLRINEX.Framework.Protocol.Base.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;

namespace SOLRINEX.Framework.Protocol.App.Message
{
    /// <summary>
    /// Root of the application messages. Its buffer starts with the message time and the receive
    /// time, so both travel with the message, also inside a bulk.
    /// </summary>
    public abstract class BaseAppMessage : BaseMessage, IAppMessage
    {
        #region Constants
        /// <summary>
        /// The XML element that carries the receive time; the message time is in the header.
        /// </summary>
        private const string XML_ELEMENT_NAME = "AppMessage";

        private const string MESSAGE_TIME = "MessageTime";
        private const string MESSAGE_RECEIVE_TIME = "MessageReceiveTime";

        /// <summary>
        /// Two 64-bit times (DateTime.ToBinary, which keeps the kind).
        /// </summary>
        private const int APP_MESSAGE_SIZE = 16;
        #endregion // Constants

        #region Constructors
        protected BaseAppMessage(IAppMessageInfo msgInfo, DateTime dtMsgTime, DateTime dtRcvTime)
            : base(msgInfo.MessageTypeName, msgInfo.MessageTypeId)
        {
            MessageTime = dtMsgTime;
            MessageReceiveTime = dtRcvTime;

            AddField(new MessageFieldLong(MESSAGE_TIME));
            AddField(new MessageFieldLong(MESSAGE_RECEIVE_TIME));
        }

        /// <summary>
        /// The subclass adds its own fields and then calls BufferToFields, which also sets both
        /// times.
        /// </summary>
        protected BaseAppMessage(IAppMessageInfo msgInfo, byte[] byarrBuffer)
            : base(msgInfo.MessageTypeName, msgInfo.MessageTypeId, byarrBuffer)
        {
            AddField(new MessageFieldLong(MESSAGE_TIME));
            AddField(new MessageFieldLong(MESSAGE_RECEIVE_TIME));
        }
        #endregion // Constructors

        #region Properties
        public DateTime MessageReceiveTime
        {
            get;
            protected set;
        }

        public override int ConstantSize
        {
            get
            {
                return base.ConstantSize + APP_MESSAGE_SIZE;
            }
        }
        #endregion // Properties

        #region Fields handling
        /// <summary>
        /// Writes the current times into their fields before the buffer is packed.
        /// </summary>
        protected override void FieldsToBuffer()
        {
            ((MessageFieldLong)this[MESSAGE_TIME]).SetValue(MessageTime.ToBinary());
            ((MessageFieldLong)this[MESSAGE_RECEIVE_TIME]).SetValue(MessageReceiveTime.ToBinary());

            base.FieldsToBuffer();
        }

        protected override void BufferToFields()
        {
            base.BufferToFields();

            MessageTime = DateTime.FromBinary((long)this[MESSAGE_TIME].GetValue());
            MessageReceiveTime = DateTime.FromBinary((long)this[MESSAGE_RECEIVE_TIME].GetValue());
        }
        #endregion // Fields handling

        #region IXmlSerializable
        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);

            reader.ReadToElement(XML_ELEMENT_NAME);
            MessageReceiveTime = reader.ReadAttributeAsDate(MESSAGE_RECEIVE_TIME);
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);

            writer.WriteStartElement(XML_ELEMENT_NAME);
            writer.WriteAttributeDate(MESSAGE_RECEIVE_TIME, MessageReceiveTime);
            writer.WriteEndElement();
        }
        #endregion // IXmlSerializable

        #region Object Override
        public override string ToString()
        {
            return string.Format("{0}, MessageTime:{1:o}, MessageReceiveTime:{2:o}", base.ToString(), MessageTime, MessageReceiveTime);
        }
        #endregion // Object Override
    }
}
