/*
 * Extension methods that convert proto message types to protobuf bytes or to XML and back, taking
 * each serializer from the shared SerializerCache. Most generic overloads pass typeof(T) to a
 * Type-based overload, so the static type rather than the runtime type selects the XML serializer.
 * When a Type argument is null, the root proto type of the message's runtime type is used instead.
 * XML output carries no namespace declarations.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using SOLRINEX.Framework.Protocol.Base.Protobuf;
using JetBrains.Annotations;

namespace SOLRINEX.Framework.Protocol.Base
{
    [PublicAPI]
    public static class SerializationExtentionMethods
    {
        public static byte[] ProtoSerialize<T>(this T message) where T : IProtoMessage<T>
        {
            using (MemoryStream ms = new MemoryStream())
            {
                var proto = SerializerCache.GetProto<T>();
                proto.Serialize(ms, message);
                // ToArray copies the whole stream contents, so the result holds exactly the
                // serialized bytes.
                return ms.ToArray();
            }
        }

        public static T ProtoDeserialize<T>(this byte[] bytes) where T : IProtoMessage<T>
        {
            using (var ms = new MemoryStream(bytes))
            {
                var proto = SerializerCache.GetProto<T>();
                // Passing null as the existing value makes the serializer create a new instance of
                // T rather than merge into one.
                return (T) proto.Deserialize(ms, null, typeof (T));
            }
        }

        // ReSharper disable once InconsistentNaming
        public static XElement XmlSerialize<T>(this T message) where T : IProtoMessage<T>
        {
            return message.XmlSerialize(typeof (T));
        }

        public static XElement XmlSerialize(this IProtoMessage message, Type messageType)
        {
            if (messageType == null)
            {
                // With no explicit type, a derived message is serialized using the XML serializer
                // for its root proto type.
                messageType = message.GetType().GetRootProtoType();
            }

            StringBuilder b = new StringBuilder();
            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            // Mapping the empty prefix to the empty namespace stops XmlSerializer from adding xsi
            // and xsd declarations to the root element.
            ns.Add("", "");

            using (StringWriter sw = new StringWriter(b))
            using (var writer = XmlWriter.Create(sw, new XmlWriterSettings {OmitXmlDeclaration = true, Indent = true}))
            {
                var x = SerializerCache.GetXml(messageType);
                x.Serialize(writer, message, ns);
                return XElement.Parse(b.ToString());
            }
        }

        public static void XmlSerialize<T>(this T message, XmlWriter xmlWriter) where T : IProtoMessage<T>
        {
            message.XmlSerialize(xmlWriter, typeof (T));
        }

        public static void XmlSerialize(this IProtoMessage message, XmlWriter xmlWriter, Type messageType)
        {
            if (messageType == null)
            {
                messageType = message.GetType().GetRootProtoType();
            }

            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            ns.Add("", "");

            var x = SerializerCache.GetXml(messageType);
            // The caller owns xmlWriter; it is written to but not disposed here.
            x.Serialize(xmlWriter, message, ns);
        }

        // ReSharper disable once InconsistentNaming
        public static T XmlDeserialize<T>(this XElement xml) where T : IProtoMessage<T>
        {
            return (T) xml.XmlDeserialize(typeof (T));
        }

        // ReSharper disable once InconsistentNaming
        public static object XmlDeserialize(this XElement xml, Type messageType)
        {
            using (var reader = xml.CreateReader())
            {
                // The reader made from the element is disposed once deserialization returns.
                return reader.XmlDeserialize(messageType);
            }
        }

        // ReSharper disable once InconsistentNaming
        public static T XmlDeserialize<T>(this XmlReader reader) where T : IProtoMessage<T>
        {
            var x = SerializerCache.GetXml<T>();
            // Reads from the reader's current position using the serializer cached for T.
            return (T) x.Deserialize(reader);
        }

        // ReSharper disable once InconsistentNaming
        public static object XmlDeserialize(this XmlReader reader, Type messageType)
        {
            var x = SerializerCache.GetXml(messageType);
            return x.Deserialize(reader);
        }
    }
}
