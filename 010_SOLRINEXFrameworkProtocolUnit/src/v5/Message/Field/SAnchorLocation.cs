using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Message.Field
{
    /// <summary>
    /// Location of an anchor point with its distance, serialised to XML as attributes only.
    /// IsAnchor is set by the constructor but neither written nor read back in XML.
    /// </summary>
    public class SAnchorLocation : SLocation, IAnchorLocation, IXmlSerializable
    {
        public double Distance { get; set; }

        private const string TimestampName = "Timestamp";

        public SAnchorLocation() { }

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
        /// uses the current culture, so XML written on a machine with another decimal separator may
        /// not read back.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            Latitude = Double.Parse(reader.GetAttribute(Fields.Latitude.Name));
            Longitude = Double.Parse(reader.GetAttribute(Fields.Longitude.Name));

            SpeedKmh = UInt16.Parse(reader.GetAttribute(Fields.Speed.Name));
            Heading = UInt16.Parse(reader.GetAttribute(Fields.Heading.Name));

            Distance = Double.Parse(reader.GetAttribute(Fields.Distance.Name));
            Timestamp = DateTime.Parse(reader.GetAttribute(TimestampName));
        }

        public void WriteXml(XmlWriter writer)
        {
            writer.WriteAttributeString(Fields.Latitude.Name, Latitude.ToString());
            writer.WriteAttributeString(Fields.Longitude.Name, Longitude.ToString());

            writer.WriteAttributeString(Fields.Speed.Name, SpeedKmh.ToString());
            writer.WriteAttributeString(Fields.Heading.Name, Heading.ToString());

            writer.WriteAttributeString(Fields.Distance.Name, Distance.ToString());
            // Timestamp is written with the current culture's default format, so ReadXml must run
            // under a matching culture to parse it.
            writer.WriteAttributeString(TimestampName, Timestamp.ToString());
        }

        public override string ToString()
        {
            return string.Format("Lat: {0}, Lon: {1}, Speed: {2}, Heading: {3},  Distance: {4}, Timestamp: {5}. IsValid={6}",
                                 Latitude, Longitude, SpeedKmh, Heading, Distance, Timestamp, IsValid);
        }
    }
}
