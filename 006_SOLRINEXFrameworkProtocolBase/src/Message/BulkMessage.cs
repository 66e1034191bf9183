using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Xml;
using SOLRINEX.Framework.Protocol.Base.Interface.Exceptions;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Base.Serialization;

namespace SOLRINEX.Framework.Protocol.Base.Message
{
    /// <summary>
    /// A message that carries other messages. Its Buffer is the inner messages' binary frames
    /// ("Int32 type id | Int32 length | buffer") one after the other; reading builds each inner
    /// message through the subclass's GetMessage(type id, buffer).
    /// </summary>
    public abstract class BulkMessage : BaseMessage, IBulkMessage
    {
        #region Constants

        private const string XML_BULK_ELEMENT_NAME = "BulkMessages";
        private const string XML_ITEM_ELEMENT_NAME = "BulkMessage";
        private const string XML_ATTR_COUNT = "Count";
        private const string XML_ATTR_MESSAGE_TYPE_ID = "MessageTypeId";
        private const string XML_ATTR_MESSAGE_TYPE = "MessageType";

        /// <summary>
        /// Bytes of a frame header: type id and length.
        /// </summary>
        private const int FRAME_HEADER_SIZE = 8;

        #endregion

        #region Fields

        private readonly List<IBaseMessage> m_lstMessages = new List<IBaseMessage>();
        private readonly MemoryStream m_msFrames = new MemoryStream();
        private byte[] m_byarrBuffer;

        #endregion

        #region Constructors

        protected BulkMessage(string sMessageType, int iMessageTypeId)
            : base(sMessageType, iMessageTypeId)
        {
        }

        /// <summary>
        /// A null sequence gives an empty bulk.
        /// </summary>
        protected BulkMessage(string sMessageType, int iMessageTypeId, IEnumerable<IBaseMessage> messages)
            : this(sMessageType, iMessageTypeId)
        {
            if (messages != null)
            {
                Add(messages);
            }
        }

        /// <summary>
        /// Rebuilds the inner messages from received frames.
        /// </summary>
        protected BulkMessage(string sMessageType, int iMessageTypeId, byte[] byarrBuffer)
            : this(sMessageType, iMessageTypeId)
        {
            Buffer = byarrBuffer;
            BufferToFields();
        }

        #endregion

        #region Abstract members

        /// <summary>
        /// Builds an inner message of the given type from its buffer.
        /// </summary>
        protected abstract IBaseMessage GetMessage(int iMsgTypeId, byte[] buffer);

        protected abstract string GetMessageTypeName(int iMsgTypeId);

        #endregion

        #region Buffer handling

        /// <summary>
        /// The frames of the inner messages; set by a subclass before BufferToFields.
        /// </summary>
        public override byte[] Buffer
        {
            get { return m_byarrBuffer ?? (m_byarrBuffer = m_msFrames.ToArray()); }
            protected set
            {
                m_byarrBuffer = value;
                m_msFrames.SetLength(0);
                if (value != null)
                {
                    m_msFrames.Write(value, 0, value.Length);
                }
            }
        }

        /// <summary>
        /// Rebuilds the frames from the inner messages.
        /// </summary>
        protected override void FieldsToBuffer()
        {
            m_msFrames.SetLength(0);
            m_byarrBuffer = null;
            foreach (IBaseMessage msg in m_lstMessages)
            {
                WriteFrame(msg);
            }
        }

        /// <summary>
        /// Splits Buffer into frames and builds the inner messages from them.
        /// </summary>
        protected override void BufferToFields()
        {
            m_lstMessages.Clear();
            byte[] byarrBuffer = Buffer ?? new byte[0];
            int iOffset = 0;

            while (iOffset < byarrBuffer.Length)
            {
                if (byarrBuffer.Length - iOffset < FRAME_HEADER_SIZE)
                {
                    throw new SOLRINEXProtocolException(string.Format("Bulk message '{0}': truncated frame header at offset {1}.", MessageType, iOffset), byarrBuffer);
                }

                int iMsgTypeId = BitConverter.ToInt32(byarrBuffer, iOffset);
                int iLength = BitConverter.ToInt32(byarrBuffer, iOffset + 4);
                iOffset += FRAME_HEADER_SIZE;

                if (iLength < 0 || iLength > byarrBuffer.Length - iOffset)
                {
                    throw new SOLRINEXProtocolException(string.Format("Bulk message '{0}': inner message [{1}] '{2}' length {3} does not match the available data.", MessageType, iMsgTypeId, GetMessageTypeName(iMsgTypeId), iLength), byarrBuffer);
                }

                byte[] byarrMsg = new byte[iLength];
                Array.Copy(byarrBuffer, iOffset, byarrMsg, 0, iLength);
                iOffset += iLength;

                IBaseMessage msg = GetMessage(iMsgTypeId, byarrMsg);
                if (msg == null)
                {
                    throw new SOLRINEXProtocolException(string.Format("Bulk message '{0}': inner message [{1}] '{2}' could not be built.", MessageType, iMsgTypeId, GetMessageTypeName(iMsgTypeId)), byarrMsg);
                }
                msg.MessageIndex = m_lstMessages.Count;
                m_lstMessages.Add(msg);
            }
        }

        private void WriteFrame(IBaseMessage msg)
        {
            msg.Serialize(MessageSerialazationType.Binary, m_msFrames);
            m_byarrBuffer = null;
        }

        #endregion

        #region IBulkMessage Members

        /// <summary>
        /// Number of inner messages.
        /// </summary>
        public override int Count
        {
            get { return m_lstMessages.Count; }
        }

        public void Add(IBaseMessage msg)
        {
            msg.MessageIndex = m_lstMessages.Count;
            m_lstMessages.Add(msg);
            WriteFrame(msg);
        }

        public void Add(IEnumerable<IBaseMessage> messages)
        {
            foreach (IBaseMessage msg in messages)
            {
                Add(msg);
            }
        }

        public ReadOnlyCollection<IBaseMessage> Messages
        {
            get { return m_lstMessages.AsReadOnly(); }
        }

        public IBaseMessage GetMessage(int iIndex)
        {
            return m_lstMessages[iIndex];
        }

        public void Clear()
        {
            m_lstMessages.Clear();
            FieldsToBuffer();
        }

        public IEnumerator<IBaseMessage> GetEnumerator()
        {
            return m_lstMessages.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

        #region IXmlSerializable Members

        /// <summary>
        /// Reads the list written by WriteXml; each inner message comes from its binary buffer.
        /// </summary>
        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);

            reader.ReadToElement(XML_BULK_ELEMENT_NAME);
            int iCount = int.Parse(reader.GetAttribute(XML_ATTR_COUNT));

            m_lstMessages.Clear();
            FieldsToBuffer();
            for (int i = 0; i < iCount; i++)
            {
                reader.ReadToElement(XML_ITEM_ELEMENT_NAME);
                int iMsgTypeId = int.Parse(reader.GetAttribute(XML_ATTR_MESSAGE_TYPE_ID));
                // ReadString stops on the end tag, so the next ReadToElement moves past it.
                byte[] byarrMsg = Convert.FromBase64String(reader.ReadString());
                Add(GetMessage(iMsgTypeId, byarrMsg));
            }
        }

        /// <summary>
        /// Writes the inner messages as a list of elements holding each message's type and its
        /// binary buffer in base64.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);

            writer.WriteStartElement(XML_BULK_ELEMENT_NAME);
            writer.WriteAttributeString(XML_ATTR_COUNT, m_lstMessages.Count.ToString());
            foreach (IBaseMessage msg in m_lstMessages)
            {
                writer.WriteStartElement(XML_ITEM_ELEMENT_NAME);
                writer.WriteAttributeString(XML_ATTR_MESSAGE_TYPE_ID, msg.MessageTypeId.ToString());
                writer.WriteAttributeString(XML_ATTR_MESSAGE_TYPE, msg.MessageType);
                writer.WriteString(Convert.ToBase64String(msg.Buffer ?? new byte[0]));
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        #endregion
    }
}
