/*
 * Plain holder for the five values of one aggregated GPS sample, readable and writable as XML
 * attributes. WriteXml names each attribute after the matching Fields entry and ReadXml parses the
 * same attributes back, so renaming a Fields entry changes both sides at once.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Message.Field
{
    public class AggregatedLocation : IAggregatedLocation, IXmlSerializable
    {
        public AggregatedLocation()
        {
        }

        /// <summary>
        /// Heading comes before speed in this parameter list, unlike the order used by ToString and
        /// the XML methods.
        /// </summary>
        public AggregatedLocation(sbyte latGap, sbyte lonGap, ushort heading, ushort speed, sbyte timeGap)
        {
            LatGap = latGap;
            LonGap = lonGap;
            Speed = speed;
            Heading = heading;
            TimeGap = timeGap;
        }

        public sbyte LatGap { get; set; }
        public sbyte LonGap { get; set; }
        public ushort Heading { get; set; }
        public ushort Speed { get; set; }
        public sbyte TimeGap { get; set; }

        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// A missing attribute gives null from GetAttribute, and the Parse call then throws; a
        /// value outside the target type, such as 200 for LatGap, throws an OverflowException.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            LatGap = sbyte.Parse(reader.GetAttribute(Fields.AggregatedLatGap.Name));
            LonGap = sbyte.Parse(reader.GetAttribute(Fields.AggregatedLonGap.Name));
            Speed = ushort.Parse(reader.GetAttribute(Fields.AggregatedSpeed.Name));
            Heading = ushort.Parse(reader.GetAttribute(Fields.AggregatedHeading.Name));
            TimeGap = sbyte.Parse(reader.GetAttribute(Fields.AggregatedTimeGap.Name));
        }

        public void WriteXml(XmlWriter writer)
        {
            writer.WriteAttributeString(Fields.AggregatedLatGap.Name, LatGap.ToString());
            writer.WriteAttributeString(Fields.AggregatedLonGap.Name, LonGap.ToString());
            writer.WriteAttributeString(Fields.AggregatedSpeed.Name, Speed.ToString());
            writer.WriteAttributeString(Fields.AggregatedHeading.Name, Heading.ToString());
            writer.WriteAttributeString(Fields.AggregatedTimeGap.Name, TimeGap.ToString());
        }

        public override string ToString()
        {
            return String.Format("LatGap: {0}, LonGap: {1}, Speed: {2}, Heading: {3},  TimeGap: {4}", LatGap, LonGap, Speed, Heading, TimeGap);
        }
    }
}
