using System;
using System.Xml;
using SOLRINEX.Framework.Utils;

namespace SOLRINEX.Framework.Protocol.Base.Serialization
{
    /// <summary>
    /// Extensions for the XmlWriter.
    /// </summary>
    public static class XmlWriterExtensions
    {
        /// <summary>
        /// Writes an enum type to XML.  Handles nulls.
        /// </summary>
        /// <param name="writer">The xml writer.</param>
        /// <param name="sName">The name of the attribute.</param>
        /// <param name="eValue">The value.</param>
        public static void WriteAttributeEnum(this XmlWriter writer, string sName, Enum eValue)
        {
            // The Enum parameter is a boxed value, so a null here means "no value" and no
            // attribute is written.
            if (eValue != null)
            {
                // GetName gives null for a value that is not a single named member, such as a
                // combination of flags.
                var sValue = Enum.GetName(eValue.GetType(), eValue);
                writer.WriteAttributeString(sName, sValue);
            }
        }

        /// <summary>
        /// Write a date, formatted.
        /// </summary>
        /// <param name="writer">The writer.</param>
        /// <param name="sName">Name of the date element.</param>
        /// <param name="dtValue">The date value.</param>
        public static void WriteAttributeDate(this XmlWriter writer, string sName, DateTime dtValue)
        {
            // Goes through Transform.DateTimeToGMTString, so dates are written as GMT strings and
            // read back by ReadAttributeAsDate through Transform.StringToDateTime.
            string value = Transform.DateTimeToGMTString( dtValue );

            writer.WriteAttributeString(sName, value);
        }
    }
}
