/*
 * Turns framed bytes or XML from a stream back into IBaseMessage objects. The binary path reads a
 * little-endian Int32 type id and an Int32 payload length. It checks that length against the
 * factory's per-type maximum and against the bytes left in the stream, then hands the payload to
 * the IMessageFactory to build the message. The XML path gets the cached XmlSerializer for the
 * type id from SOLRINEXXmlSerializer and reads the stream with an XmlReader. The three protected
 * virtual getters are the only places that use the factory, so a subclass can replace them.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using SOLRINEX.Framework.Protocol.Base.Interface;
using SOLRINEX.Framework.Protocol.Base.Interface.Exceptions;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;

namespace SOLRINEX.Framework.Protocol.Base.Serialization
{
    public class MessageDeserializer
    {
        readonly IMessageFactory m_MessageFactory;

        /// <summary>
        /// Throws rather than returning null, because SOLRINEXXmlSerializer gives null for ids of
        /// zero or below and for ids its registered Deserializer cannot build.
        /// </summary>
        XmlSerializer GetXmlSerializerFromMsgTypeId(Int32 iMsgTypeId)
        {
            XmlSerializer xmlSerializer = SOLRINEXXmlSerializer.GetXmlSerializer(iMsgTypeId);

            if (xmlSerializer == null)
            {
                throw new SOLRINEXProtocolException(string.Format("Unsupported message type id {0}", iMsgTypeId), (byte[])null);
            }

            return xmlSerializer;
        }

        IBaseMessage DesrializerFromXml(Int32 iMsgTypeId, Stream stream)
        {
            IBaseMessage baseMsg = null;
            if (stream != null && stream.CanRead)
            {
                XmlSerializer sm = GetXmlSerializerFromMsgTypeId(iMsgTypeId);
                // DTD processing is prohibited, so input with a DOCTYPE throws, and with no
                // resolver no external resources are fetched.
                var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
                using (XmlReader xmlReader = XmlReader.Create(stream, settings))
                {
                    // A null or unreadable stream skips this block and yields null, and so does a
                    // deserialized object that is not an IBaseMessage; the XmlReader leaves the
                    // stream open when disposed.
                    baseMsg = sm.Deserialize(xmlReader) as IBaseMessage;
                }
            }

            return baseMsg;
        }

        public MessageDeserializer(IMessageFactory factory)
        {
            if (factory == null) throw new ArgumentNullException("factory");

            m_MessageFactory = factory;
        }


        /// <summary>
        /// Leaves the factory null, so a subclass built through this constructor must override the
        /// three virtual getters below.
        /// </summary>
        protected MessageDeserializer()
        {
        }

        /// <summary>
        /// Gets the message.
        /// </summary>
        /// <param name="iMsgTypeId">The i MSG type id.</param>
        /// <param name="buffer">The buffer.</param>
        /// <returns></returns>
        virtual protected IBaseMessage GetMessage(Int32 iMsgTypeId, byte[] buffer)
        {
            return m_MessageFactory.GetMessage(iMsgTypeId, buffer);
        }

        /// <summary>
        /// Gets the message max size.
        /// </summary>
        /// <param name="iMsgTypeId">The i MSG type id.</param>
        /// <returns></returns>
        protected virtual Int32 GetMessageMaxSize(Int32 iMsgTypeId)
        {
            return m_MessageFactory.GetMessageMaxSize(iMsgTypeId);
        }

        /// <summary>
        /// Gets the name of the message type.
        /// </summary>
        /// <param name="iMsgTypeId">The i MSG type id.</param>
        /// <returns></returns>
        protected virtual string GetMessageTypeName(Int32 iMsgTypeId)
        {
            return m_MessageFactory.GetMessageTypeName(iMsgTypeId);
        }

        /// <summary>
        /// Deserializes the specified stream.
        /// </summary>
        /// <param name="stream">The data stream.</param>
        /// <returns>Deserialized Message.</returns>
        public IBaseMessage Deserialize(Stream stream)
        {
            if (stream == null || !stream.CanRead)
                throw new ArgumentException("Null or unreadable stream.", "stream");

            IBaseMessage baseMsg = null;

            // Disposing the BinaryReader also closes the caller's stream.
            using (BinaryReader read = new BinaryReader(stream))
            {
                // The frame is read from the stream's current position.
                Int32 msgTypeId = read.ReadInt32();

                Int32 msgMaxSize = GetMessageMaxSize(msgTypeId);
                Int32 lenData = read.ReadInt32();

                byte[] buf;

                // A maximum of -1 means no limit. With a maximum of 1024 and a header length of
                // 2000, up to 1024 payload bytes are read and attached to the exception.
                if (msgMaxSize != -1 && lenData > msgMaxSize)
                {
                    buf = new byte[msgMaxSize];
                    stream.Read(buf, 0, msgMaxSize);
                    throw new SOLRINEXProtocolException(string.Format("Invalid Message[{0}]: '{1}'. Length {2} exceeds maximum length {3}.", msgTypeId, GetMessageTypeName(msgTypeId), lenData, msgMaxSize), buf);
                }

                // Rejects negative lengths and lengths beyond the unread bytes, so with 10 bytes
                // left a length of 12 throws; Length and Position need a seekable stream.
                if (lenData < 0 || lenData > stream.Length - stream.Position)
                {
                    throw new SOLRINEXProtocolException(string.Format("Invalid Message[{0}]: '{1}'. Length {2} does not match the available data.", msgTypeId, GetMessageTypeName(msgTypeId), lenData), (byte[])null);
                }

                buf = new byte[lenData];

                // A zero length passes an empty array to the factory.
                if (lenData > 0)
                {
                    stream.Read(buf, 0, lenData);
                }

                baseMsg = GetMessage(msgTypeId, buf);
            }

            return baseMsg;
        }


        public IBaseMessage Deserialize(Int32 iMsgTypeId, Stream stream, MessageSerialazationType eSerializationType = MessageSerialazationType.Binary)
        {
            IBaseMessage baseMsg;

            switch (eSerializationType)
            {
                case MessageSerialazationType.Xml:
                    baseMsg = DesrializerFromXml(iMsgTypeId, stream);
                    break;

                case MessageSerialazationType.Binary:
                    // The binary path takes its type id from the stream header, so iMsgTypeId is
                    // not used here.
                    baseMsg = Deserialize(stream);
                    break;

                default:
                    // Any other serialization type gives null rather than an error.
                    baseMsg = null;
                    break;
            }

            return baseMsg;
        }
    }
}
