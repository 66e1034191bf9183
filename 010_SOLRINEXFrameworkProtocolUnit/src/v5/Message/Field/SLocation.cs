/*
 * Plain GPS point with latitude, longitude, speed, heading, timestamp and an anchor flag, plus
 * range checks and XML attribute serialization. IsValid first rejects the all-zero point and then
 * checks fixed bounds. ReadXml and WriteXml use the same attribute names, so a point that is
 * written reads back.
 */
using System;
using System.Globalization;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Utils;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Message.Field
{
    public class SLocation : ISLocation, IXmlSerializable
    {
        private const string TimestampName = "Timestamp";
        /// <summary>
        /// Limits used by IsValid. The comparisons are inclusive, so latitude -90, longitude 180,
        /// speed 250 and heading 360 all pass.
        /// </summary>
        private const int MaxLat = 90;
        private const int MaxLon = 180;
        private const int MaxSpeed = 250;
        private const int MaxHeading = 360;

        #region Constructors

        public SLocation() {}

        public SLocation(double latitude, double longitude, ushort speed, ushort heading, DateTime timestamp, bool isAnchor)
        {
            Latitude = latitude;
            Longitude = longitude;
            SpeedKmh = speed;
            Heading = heading;
            Timestamp = timestamp;
            IsAnchor = isAnchor;
        }

        #endregion Constructors

        #region ILocation Implementations

        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public ushort SpeedKmh { get; set; }
        public ushort Heading { get; set; }
        public DateTime Timestamp { get; set; }
        public bool IsAnchor { get; set; }

        /// <summary>
        /// Returns True if this SLocation have valid values.
        /// </summary>
        public bool IsValid
        {
            get
            {
                // A point with zero latitude, longitude, speed and heading counts as invalid
                // whatever its timestamp, because IsEmpty does not look at Timestamp or IsAnchor.
                if (IsEmpty) return false;
                return 
                    (Math.Abs(Latitude) <= MaxLat) &&
                    (Math.Abs(Longitude) <= MaxLon) &&
                    (SpeedKmh <= MaxSpeed) &&
                    (Heading <= MaxHeading);
            }
        }

        /// <summary>
        /// Checks timestamp validity.
        /// </summary>
        public bool IsValidTimestamp
        {
            // Whether the timestamp is valid is left entirely to Common.IsDateTimeValid. IsValid
            // does not consult this property.
            get { return Common.IsDateTimeValid(Timestamp); }
        }

        private bool IsEmpty
        {
            get { return ((Latitude == 0) && (Longitude == 0) && (SpeedKmh == 0) && (Heading == 0));}
        }

        #endregion ILocation Implementations

        #region IXmlSerializable Implementations
        // For serializing
        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Numbers and the timestamp are parsed with the invariant culture, matching the ToString
        /// calls in WriteXml.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            Latitude = double.Parse(reader.GetAttribute(Fields.Latitude.Name), CultureInfo.InvariantCulture);
            Longitude = double.Parse(reader.GetAttribute(Fields.Longitude.Name), CultureInfo.InvariantCulture);
            SpeedKmh = ushort.Parse(reader.GetAttribute(Fields.Speed.Name));
            Heading = ushort.Parse(reader.GetAttribute(Fields.Heading.Name));
            Timestamp = DateTime.Parse(reader.GetAttribute(TimestampName), CultureInfo.InvariantCulture);
        }

        public void WriteXml(XmlWriter writer)
        {
            // IsAnchor is neither written here nor read in ReadXml, so a point read from XML keeps
            // its earlier flag, which is false on a new instance.
            writer.WriteAttributeString(Fields.Latitude.Name, Latitude.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString(Fields.Longitude.Name, Longitude.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString(Fields.Speed.Name, SpeedKmh.ToString());
            writer.WriteAttributeString(Fields.Heading.Name, Heading.ToString());
            // The invariant culture's default DateTime format has whole seconds and no Kind, so
            // milliseconds and DateTimeKind are lost across a write and read.
            writer.WriteAttributeString(TimestampName, Timestamp.ToString(CultureInfo.InvariantCulture));
        }
        #endregion IXmlSerializable Implementations

        public override string ToString()
        {
            return string.Format("Lat: {0}, Lon: {1}, Speed: {2}, Heading: {3},  Timestamp: {4}. IsValid={5}",
                Latitude, Longitude, SpeedKmh, Heading, Timestamp, IsValid);
        }
    }
}
