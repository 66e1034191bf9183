/*
 * Adds XmlReader helpers that move forward past whitespace to a named node and that read optional
 * attributes as enums or dates, giving a default when the attribute is absent.
 */
using System;
using System.Xml;
using SOLRINEX.Framework.Utils;

namespace SOLRINEX.Framework.Protocol.Base.Serialization
{
    public static class XmlReaderExtensions
    {
        /// <summary>
        /// Reads to an XML element.
        /// </summary>
        /// <param name="reader">The XmlReader.</param>
        /// <param name="element">The XML element string.</param>
        public static void ReadToElement(this XmlReader reader, string element)
        {
            // The reader always moves before the first name check, so a reader already on the
            // element advances to the next node with that name; the match is on Name, which
            // includes any prefix, and end tags also match.
            var bRead = ReadToNextNode(reader);

            while (bRead && reader.Name != element)
            {
                bRead = ReadToNextNode(reader);
            }

            if (!bRead)
            {
                throw new ArgumentException(string.Format("Element {0} could not be found", element));
            }
        }

        /// <summary>
        /// Reads the next node.
        /// </summary>
        /// <param name="reader">The reader.</param>
        public static bool ReadToNextNode(this XmlReader reader)
        {
            var bRead = reader.Read();

            // Only Whitespace nodes are skipped, so comments and significant whitespace still end
            // the loop.
            while (bRead && reader.NodeType == XmlNodeType.Whitespace)
            {
                bRead = reader.Read();
            }

            return bRead;
        }

        public static object ReadAttributeAsEnum(this XmlReader reader, string attributeName, Type enumType)
        {
            var eVal = reader.GetAttribute(attributeName);

            if (eVal == null)
            {
                return null;
            }

            // Enum.Parse is case-sensitive here, accepts numeric strings and throws
            // ArgumentException on an unknown name.
            return Enum.Parse(enumType, eVal);
        }

        public static DateTime ReadAttributeAsDate(this XmlReader reader, string attributeName)
        {
            var date = reader.GetAttribute(attributeName);

            if (date == null)
            {
                return DateTime.MinValue;
            }

            return Transform.StringToDateTime( date );  
        }
    }
}
