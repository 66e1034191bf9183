/*
 * Holds one location with a distance and round-trips it through XML attributes for
 * IXmlSerializable. WriteXml puts latitude, longitude, speed, heading, distance and timestamp on
 * the current element, and ReadXml reads the same attributes back. Doubles and the timestamp use
 * the invariant culture in both directions, so the text does not depend on the machine's locale.
 * Only Distance is declared here; the other values are properties inherited from SLocation.
 */
using System;
using System.Globalization;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Message.Field
{
    public class SAnchorLocation : SLocation, IAnchorLocation, IXmlSerializable
    {
        public double Distance { get; set; }

        /// <summary>
        /// The timestamp attribute name is a local constant, while the other attribute names come
        /// from Fields.
        /// </summary>
        private const string TimestampName = "Timestamp";

        public SAnchorLocation() { }

        /// <summary>
        /// Copies every argument onto the properties unchanged; speed is stored as SpeedKmh.
        /// </summary>
        public SAnchorLocation(double latitude, double longitude, UInt16 speed, ushort heading, double distance, DateTime timestamp, bool isAnchor)
        {
            Latitude = latitude;
            Longitude = longitude;
            SpeedKmh = speed;
            Heading = heading;
            Distance = distance;
            Timestamp = timestamp;
            IsAnchor = isAnchor;
        }

        /// <summary>
        /// Every attribute must be present; a missing one reaches Parse as null and throws. Parsing
        /// uses the invariant culture, as WriteXml writes, so the XML reads back on any machine.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            Latitude = Double.Parse(reader.GetAttribute(Fields.Latitude.Name), CultureInfo.InvariantCulture);
            Longitude = Double.Parse(reader.GetAttribute(Fields.Longitude.Name), CultureInfo.InvariantCulture);

            // Speed and heading are unsigned 16-bit integers, so a text value outside 0 to 65535,
            // or one with a decimal point, makes Parse throw.
            SpeedKmh = UInt16.Parse(reader.GetAttribute(Fields.Speed.Name));
            Heading = UInt16.Parse(reader.GetAttribute(Fields.Heading.Name));

            Distance = Double.Parse(reader.GetAttribute(Fields.Distance.Name), CultureInfo.InvariantCulture);
            Timestamp = DateTime.Parse(reader.GetAttribute(TimestampName), CultureInfo.InvariantCulture);
        }

        public void WriteXml(XmlWriter writer)
        {
            writer.WriteAttributeString(Fields.Latitude.Name, Latitude.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString(Fields.Longitude.Name, Longitude.ToString(CultureInfo.InvariantCulture));

            writer.WriteAttributeString(Fields.Speed.Name, SpeedKmh.ToString());
            writer.WriteAttributeString(Fields.Heading.Name, Heading.ToString());

            writer.WriteAttributeString(Fields.Distance.Name, Distance.ToString(CultureInfo.InvariantCulture));
            // Written with the invariant culture, which is how ReadXml parses it back.
            writer.WriteAttributeString(TimestampName, Timestamp.ToString(CultureInfo.InvariantCulture));
        }

        public override string ToString()
        {
            // IsValid is read from the base class and printed last.
            return string.Format("Lat: {0}, Lon: {1}, Speed: {2}, Heading: {3},  Distance: {4}, Timestamp: {5}. IsValid={6}",
                                 Latitude, Longitude, SpeedKmh, Heading, Distance, Timestamp, IsValid);
        }
    }
}
