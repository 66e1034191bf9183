using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;

namespace SOLRINEX.Framework.Protocol.Base.Message
{
    /// <summary>
    /// Root of every App, Unit and Central message: an ordered list of fields that FieldsToBuffer
    /// packs into Buffer and BufferToFields unpacks from it, in the order AddField was called.
    /// The binary form written by Serialize is the frame "Int32 type id | Int32 length | Buffer"
    /// that MessageDeserializer reads.
    /// </summary>
    public abstract class BaseMessage : IBaseMessage
    {
        #region Constants

        /// <summary>
        /// Element that WriteXml writes first and ReadXml reads first; subclasses add their own
        /// elements after it.
        /// </summary>
        private const string XML_ELEMENT_NAME = "MessageHeader";

        private const string XML_ATTR_MESSAGE_TYPE_ID = "MessageTypeId";
        private const string XML_ATTR_MESSAGE_TYPE = "MessageType";
        private const string XML_ATTR_MESSAGE_TIME = "MessageTime";
        private const string XML_ATTR_ROUTING_KEY = "RoutingKey";

        #endregion

        #region Fields

        private readonly List<IMessageField> m_lstFields = new List<IMessageField>();
        private uint m_uiRoutingKey;

        #endregion

        #region Constructors

        /// <param name="sMessageType">Full message type name (IMessageInfo.MessageTypeName).</param>
        /// <param name="iMessageTypeId">Message type id (IMessageInfo.MessageTypeId).</param>
        protected BaseMessage(string sMessageType, int iMessageTypeId)
        {
            MessageType = sMessageType;
            MessageTypeId = iMessageTypeId;
            MessageTime = DateTime.UtcNow;
            Priority = MsgPriority.Normal;
        }

        /// <summary>
        /// Keeps the received buffer; the subclass adds its fields and then calls BufferToFields.
        /// </summary>
        protected BaseMessage(string sMessageType, int iMessageTypeId, byte[] byarrBuffer)
            : this(sMessageType, iMessageTypeId)
        {
            Buffer = byarrBuffer;
        }

        #endregion

        #region Fields handling

        /// <summary>
        /// Appends a field; fields are packed in the order they are added.
        /// </summary>
        protected void AddField(IMessageField field)
        {
            m_lstFields.Add(field);
        }

        /// <summary>
        /// Appends the field of variable length (its size is not part of ConstantSize); it is
        /// packed like any other field, so it is normally the last one.
        /// </summary>
        protected void AddVariableLengthField(IMessageField field)
        {
            AddField(field);
        }

        /// <summary>
        /// Packs the fields into Buffer in AddField order, then lets the subclass set its
        /// checksum.
        /// </summary>
        protected virtual void FieldsToBuffer()
        {
            using (var ms = new MemoryStream())
            {
                foreach (IMessageField field in m_lstFields)
                {
                    byte[] byarrField = field.ToBuffer();
                    ms.Write(byarrField, 0, byarrField.Length);
                }
                Buffer = ms.ToArray();
            }

            CalculateCheckSum();
        }

        /// <summary>
        /// Hands each field its slice of Buffer, by the field's Size, in AddField order.
        /// </summary>
        protected virtual void BufferToFields()
        {
            int iOffset = 0;
            foreach (IMessageField field in m_lstFields)
            {
                byte[] byarrField = new byte[field.Size];
                Array.Copy(Buffer, iOffset, byarrField, 0, byarrField.Length);
                field.SetValue(byarrField);
                iOffset += byarrField.Length;
            }
        }

        /// <summary>
        /// Called by FieldsToBuffer once Buffer is built; messages with a checksum override it.
        /// </summary>
        protected virtual void CalculateCheckSum()
        {
        }

        protected virtual bool ValidateCheckSum()
        {
            return true;
        }

        protected virtual bool ValidateDataLength()
        {
            return true;
        }

        #endregion

        #region IBaseMessage Members

        /// <summary>
        /// Short name: the last dot-separated part of MessageType.
        /// </summary>
        public string Name
        {
            get
            {
                if (MessageType == null)
                {
                    return null;
                }
                return MessageType.Substring(MessageType.LastIndexOf('.') + 1);
            }
        }

        public virtual byte[] Buffer { get; protected set; }

        public virtual int Count
        {
            get { return m_lstFields.Count; }
        }

        public IMessageField this[int iIndex]
        {
            get { return m_lstFields[iIndex]; }
        }

        /// <summary>
        /// The first field of that name, or null when there is none.
        /// </summary>
        public IMessageField this[string sName]
        {
            get { return m_lstFields.Find(f => f.Name == sName); }
        }

        public virtual MsgPriority Priority { get; private set; }

        public virtual DateTime MessageTime { get; set; }

        public int MessageTypeId { get; private set; }

        public string MessageType { get; private set; }

        public long LookupId { get; set; }

        public int MessageIndex { get; set; }

        /// <summary>
        /// Binary writes the frame "Int32 type id | Int32 length | Buffer" (little-endian); Xml
        /// and XML_NO_HEADER write the XML form through MessageSerializer. The stream is left
        /// open.
        /// </summary>
        public virtual void Serialize(MessageSerialazationType eBodyFmt, Stream stream)
        {
            switch (eBodyFmt)
            {
                case MessageSerialazationType.Binary:
                    if (Buffer == null)
                    {
                        FieldsToBuffer();
                    }
                    var writer = new BinaryWriter(stream);
                    writer.Write(MessageTypeId);
                    writer.Write(Buffer.Length);
                    writer.Write(Buffer);
                    writer.Flush();
                    break;

                case MessageSerialazationType.Xml:
                    MessageSerializer.XmlSerializer(this, stream, false);
                    break;

                case MessageSerialazationType.XML_NO_HEADER:
                    MessageSerializer.XmlSerializer(this, stream, true);
                    break;

                default:
                    throw new ArgumentOutOfRangeException("eBodyFmt", eBodyFmt, "Unsupported serialization type.");
            }
        }

        public void Serialize(Stream stream)
        {
            Serialize(MessageSerialazationType.DEFAULT, stream);
        }

        /// <summary>
        /// True when the checksum and the data length check out (both hold for messages that
        /// have none).
        /// </summary>
        public virtual bool IsValid
        {
            get { return ValidateCheckSum() && ValidateDataLength(); }
        }

        public virtual uint RoutingKey
        {
            get { return m_uiRoutingKey; }
            set { m_uiRoutingKey = value; }
        }

        /// <summary>
        /// Size of the fixed part of the buffer; each subclass adds the sizes of its fixed fields.
        /// </summary>
        public virtual int ConstantSize
        {
            get { return 0; }
        }

        /// <summary>
        /// Text appended to the MSMQ label after the type name; subclasses append "key=value/"
        /// parts.
        /// </summary>
        public virtual string GetNameExtension()
        {
            return string.Empty;
        }

        public virtual string GetSubscriptionText()
        {
            return MessageType;
        }

        public virtual int GetSubscriptionId()
        {
            return MessageTypeId;
        }

        #endregion

        #region IXmlSerializable Members

        public virtual XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Reads the header element written by WriteXml (message time and routing key).
        /// </summary>
        public virtual void ReadXml(XmlReader reader)
        {
            reader.ReadToElement(XML_ELEMENT_NAME);
            MessageTime = reader.ReadAttributeAsDate(XML_ATTR_MESSAGE_TIME);
            string sRoutingKey = reader.GetAttribute(XML_ATTR_ROUTING_KEY);
            if (sRoutingKey != null)
            {
                RoutingKey = uint.Parse(sRoutingKey);
            }
        }

        /// <summary>
        /// Writes the header element: type id, type name, message time and routing key.
        /// </summary>
        public virtual void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement(XML_ELEMENT_NAME);
            writer.WriteAttributeString(XML_ATTR_MESSAGE_TYPE_ID, MessageTypeId.ToString());
            writer.WriteAttributeString(XML_ATTR_MESSAGE_TYPE, MessageType);
            writer.WriteAttributeDate(XML_ATTR_MESSAGE_TIME, MessageTime);
            writer.WriteAttributeString(XML_ATTR_ROUTING_KEY, RoutingKey.ToString());
            writer.WriteEndElement();
        }

        #endregion

        public override string ToString()
        {
            return string.Format("{0} (0x{1:X8})", MessageType, MessageTypeId);
        }
    }
}
