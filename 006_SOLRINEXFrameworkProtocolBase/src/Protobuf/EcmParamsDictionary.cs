/*
 * Reads and writes the map as XML through IXmlSerializable. Each entry becomes its own child
 * element inside the wrapper element. A read clears the map first, so it replaces the contents
 * rather than merging into them.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace SOLRINEX.Framework.Protocol.Base.Protobuf
{
    /// <summary>
    /// ECM parameter values by parameter id. Protobuf writes it as a map; XML as one element per
    /// entry with Key and Value attributes.
    /// </summary>
    public class EcmParamsDictionary : Dictionary<int, string>, IXmlSerializable
    {
        private const string XML_ITEM_ELEMENT_NAME = "Param";
        private const string XML_ATTR_KEY = "Key";
        private const string XML_ATTR_VALUE = "Value";

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            Clear();
            // The empty check has to come before ReadStartElement consumes the element, because a
            // self-closing wrapper has no end tag for ReadEndElement to read.
            bool bIsEmpty = reader.IsEmptyElement;
            reader.ReadStartElement();
            if (bIsEmpty)
            {
                return;
            }

            reader.MoveToContent();
            // Every child element is taken as an entry, whatever its name. A missing Key attribute
            // makes int.Parse throw, and a repeated key makes Add throw.
            while (reader.NodeType == XmlNodeType.Element)
            {
                Add(int.Parse(reader.GetAttribute(XML_ATTR_KEY)), reader.GetAttribute(XML_ATTR_VALUE));
                reader.Skip();
                reader.MoveToContent();
            }
            reader.ReadEndElement();
        }

        public void WriteXml(XmlWriter writer)
        {
            foreach (KeyValuePair<int, string> pair in this)
            {
                writer.WriteStartElement(XML_ITEM_ELEMENT_NAME);
                writer.WriteAttributeString(XML_ATTR_KEY, pair.Key.ToString());
                writer.WriteAttributeString(XML_ATTR_VALUE, pair.Value);
                writer.WriteEndElement();
            }
        }
    }
}
