/*
 * Writes an IBaseMessage to a stream as XML, using the per-type XmlSerializer cached by
 * SOLRINEXXmlSerializer and an empty namespace mapping so that no xsi or xsd declarations appear.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;

namespace SOLRINEX.Framework.Protocol.Base.Serialization
{
    public static class MessageSerializer
    {
        static readonly XmlSerializerNamespaces XmlSerializerNamespace;

        static MessageSerializer()
        {
            XmlSerializerNamespace = new XmlSerializerNamespaces();
            XmlSerializerNamespace.Add(string.Empty, string.Empty);
        }
       
        /// <summary>
        /// Serializes the message to the specified stream using XML.
        /// </summary>
        /// <param name="baseMsg">The base message to serialize.</param>
        /// <param name="stream">The stream to serialize to.</param>
        /// <param name="omitHeader">if set to <c>true</c> omit XML header tag.</param>
        public static void XmlSerializer(IBaseMessage baseMsg, Stream stream, bool omitHeader)
        {
            // A null message or an unwritable stream writes nothing and raises no error.
            if (baseMsg != null && stream != null && stream.CanWrite)
            {
                var serializerMsg = SOLRINEXXmlSerializer.GetXmlSerializer(baseMsg);

                if (serializerMsg == null)
                    throw new ArgumentException(string.Format("Unsupported msg: {0}", baseMsg));

                // The writer is flushed but not disposed, so the caller's stream stays open.
                StreamWriter sw = new StreamWriter(stream);

                if (omitHeader)
                {
                    // Serializing into a string first lets the XML declaration be dropped and the
                    // output indented before it reaches the stream.
                    var settings = new XmlWriterSettings { OmitXmlDeclaration = true, Indent = true, NewLineHandling = NewLineHandling.None };
                    var builder = new StringBuilder();

                    using (var writer = new StringWriter(builder))
                    {
                        using (var xmlWriter = XmlWriter.Create(writer, settings))
                        {
                            serializerMsg.Serialize(xmlWriter, baseMsg, XmlSerializerNamespace);
                        }
                    }

                    sw.Write(builder.ToString());
                }
                else
                {
                    // This path writes the XML declaration, with the encoding taken from the
                    // StreamWriter.
                    serializerMsg.Serialize(sw, baseMsg, XmlSerializerNamespace);
                }

                sw.Flush();
            }
        }
    }
}
