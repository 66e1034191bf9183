using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace SOLRINEX.Framework.Protocol.Unit.EventTree
{
    /// <summary>
    /// Checks an event tree (VSP) XML and turns it into the byte array the unit loads. The values
    /// are taken in document order: for each element its attribute values, then its own text.
    /// Every value must be one byte, written in decimal or as 0x-hex.
    /// </summary>
    public static class EventTreeValidator
    {
        /// <summary>
        /// Empty XML gives an empty array; XML that is not well formed or a value that is not a
        /// byte throws FormatException.
        /// </summary>
        public static byte[] ParseXMLToArray(string sXml)
        {
            var result = new List<byte>();
            if (string.IsNullOrWhiteSpace(sXml))
                return result.ToArray();

            var doc = new XmlDocument();
            try
            {
                doc.LoadXml(sXml);
            }
            catch (XmlException e)
            {
                throw new FormatException("Event tree XML is not well formed: " + e.Message, e);
            }
            AddElement(doc.DocumentElement, result);
            return result.ToArray();
        }

        private static void AddElement(XmlElement element, List<byte> result)
        {
            foreach (XmlAttribute attribute in element.Attributes)
                result.Add(ParseByte(attribute.Value, element.Name + "@" + attribute.Name));

            foreach (XmlNode child in element.ChildNodes)
            {
                if (child is XmlElement)
                    AddElement((XmlElement)child, result);
                else if (child.NodeType == XmlNodeType.Text && !string.IsNullOrWhiteSpace(child.Value))
                    result.Add(ParseByte(child.Value, element.Name));
            }
        }

        private static byte ParseByte(string sValue, string sWhere)
        {
            string s = sValue.Trim();
            byte value;
            bool bOk = s.StartsWith("0x", StringComparison.OrdinalIgnoreCase)
                           ? byte.TryParse(s.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out value)
                           : byte.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
            if (!bOk)
                throw new FormatException(string.Format("Event tree value '{0}' at {1} is not a byte", sValue, sWhere));
            return value;
        }
    }
}
