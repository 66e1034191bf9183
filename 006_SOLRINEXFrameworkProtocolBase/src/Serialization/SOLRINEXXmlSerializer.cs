using System.Collections.Generic;
using System.Xml.Serialization;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;

namespace SOLRINEX.Framework.Protocol.Base.Serialization
{
    /// <summary>
    /// Caches one XmlSerializer per message type id, because building an XmlSerializer for a type
    /// is costly.
    /// </summary>
    public class SOLRINEXXmlSerializer
    {
        static readonly object _lockXml = new object();
        static readonly Dictionary<int, XmlSerializer> XmlSerializersByMsgTypeId = new Dictionary<int, XmlSerializer>();

        /// <summary>
        /// Used to create a sample message when only a type id is known; with no value set,
        /// uncached ids give null.
        /// </summary>
        public static IDeserialize Deserializer { get; set; }

        /// <summary>
        /// Gets the XML data serializer.
        /// </summary>
        /// <param name="iMsgTypeId">The i MSG type id.</param>
        /// <returns></returns>
        public static XmlSerializer GetXmlSerializer(int iMsgTypeId)
        {
            XmlSerializer xmlSerializer = null;

            // Ids of zero or below are never looked up and always give null.
            if (iMsgTypeId > 0)
            {
                // This read takes the same lock that AddXmlSerializer writes under.
                lock (_lockXml)
                {
                    XmlSerializersByMsgTypeId.TryGetValue(iMsgTypeId, out xmlSerializer);
                }

                if (xmlSerializer == null && Deserializer != null)
                {
                    IBaseMessage baseMsg = Deserializer.GetMessage(iMsgTypeId);
                    // An id the factory does not know gives null, not a serializer.
                    if (baseMsg != null)
                    {
                        xmlSerializer = GetXmlSerializer(baseMsg);
                    }
                }
            }

            return xmlSerializer;
        }

        /// <summary>
        /// Gets the XML data serializer.
        /// </summary>
        /// <param name="baseMsg">The base MSG.</param>
        /// <returns></returns>
        public static XmlSerializer GetXmlSerializer(IBaseMessage baseMsg)
        {
            XmlSerializer xmlSerializer;
            var iMsgTypeId = baseMsg.MessageTypeId;

            // The cache key is the message's type id, not its CLR type, so two classes that share
            // an id share the first serializer built.
            lock (_lockXml)
            {
                XmlSerializersByMsgTypeId.TryGetValue(iMsgTypeId, out xmlSerializer);
            }

            if (xmlSerializer == null)
            {
                xmlSerializer = AddXmlSerializer(baseMsg);
            }

            return xmlSerializer;
        }

        /// <summary>
        /// Adds the XML serializer for quickef.
        /// </summary>
        /// <param name="baseMsg">The base MSG.</param>
        /// <returns></returns>
        static XmlSerializer AddXmlSerializer(IBaseMessage baseMsg)
        {
            XmlSerializer xmlSerializer = null;

            lock (_lockXml)
            {
                // Checks again under the lock so two threads cannot both add the same id, since
                // Dictionary.Add throws on a duplicate key.
                if (baseMsg != null && !XmlSerializersByMsgTypeId.TryGetValue(baseMsg.MessageTypeId, out xmlSerializer))
                {
                    var t = baseMsg.GetType();
                    xmlSerializer = new XmlSerializer(t);
                    XmlSerializersByMsgTypeId.Add(baseMsg.MessageTypeId, xmlSerializer);
                }
            }
            return xmlSerializer;
        }
    }
}
