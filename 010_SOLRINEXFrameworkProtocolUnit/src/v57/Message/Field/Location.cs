/*
 * Holds one decoded position fix and checks it against fixed upper limits. The fix covers
 * coordinates, speed, distance, heading, satellite count, a precision value and a time. IsValid
 * first rejects an all-zero fix through IsEmpty, then applies the limits; IsValidTimestamp is a
 * separate check that IsValid does not include. ReadXml and WriteXml store every value as an XML
 * attribute, taking the names from Fields plus a local timestamp name, so writer and reader must
 * share those names.
 */
using System;
using System.Globalization;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Utils;

namespace SOLRINEX.Framework.Protocol.Unit.v57.Message.Field
{
    public class Location : ILocation, IXmlSerializable
    {
        /// <summary>
        /// Inclusive upper limits used by IsValid. Latitude and longitude are compared by absolute
        /// value and the rest by raw value, so speed and precision have no lower bound.
        /// </summary>
        private const int MaxLat = 90;
        private const int MaxLon = 180;
        private const int MaxSpeed = 250;
        private const int MaxHeading = 360;
        private const int MaxNumSats = 12;
        private const double MaxHdop = 2.5;

        /// <summary>
        /// Attribute name for the timestamp, kept here because every other attribute name comes
        /// from Fields.
        /// </summary>
        private const string TimestampName = "Timestamp";

        public Location()
        {
        }

        /// <summary>
        /// Stores the values as given, with no range checks; out-of-range values only show up later
        /// through IsValid.
        /// </summary>
        public Location(double latitude, double longitude, double speed, double distance, ushort heading, byte numSats, double hdop, DateTime timestamp)
        {
            Latitude = latitude;
            Longitude = longitude;
            SpeedKmh = speed;
            DistanceKm = distance;
            Heading = heading;
            NumSats = numSats;
            Hdop = hdop;
            Timestamp = timestamp;
        }

        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public double SpeedKmh { get; set; }
        public double DistanceKm { get; set; }
        public ushort Heading { get; set; }
        public byte NumSats { get; set; }
        public double Hdop { get; set; }
        public DateTime Timestamp { get; set; }

        /// <summary>
        /// Example: latitude 32.1, longitude 34.8, speed 90, heading 180, 8 satellites and
        /// precision 1.2 gives true; the same fix with precision 3.0 gives false. DistanceKm and
        /// Timestamp play no part in the result.
        /// </summary>
        public bool IsValid
        {
            get
            {
                if (IsEmpty)
                    return false; // an empty location is invalid

                return Math.Abs(Latitude) <= MaxLat && 
                       Math.Abs(Longitude) <= MaxLon && 
                       SpeedKmh <= MaxSpeed &&
                       Heading <= MaxHeading &&
                       NumSats <= MaxNumSats &&
                       Hdop <= MaxHdop;
            }
        }

        public bool IsValidTimestamp
        {
            get { return Common.IsDateTimeValid(Timestamp); }
        }

        /// <summary>
        /// Compares four values exactly with zero and ignores satellite count, precision, distance
        /// and timestamp. So a fix at 0,0 with zero speed and heading counts as empty whatever else
        /// it holds.
        /// </summary>
        private bool IsEmpty
        {
            get { return Latitude == 0 && Longitude == 0 && SpeedKmh == 0 && Heading == 0; }
        }

        /// <summary>
        /// IXmlSerializable expects null here, and no schema is supplied.
        /// </summary>
        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Every attribute must be present and parse under the invariant culture; a missing attribute
        /// or a parse failure throws.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            Latitude = Double.Parse(reader.GetAttribute(Fields.Latitude.Name), CultureInfo.InvariantCulture);
            Longitude = Double.Parse(reader.GetAttribute(Fields.Longitude.Name), CultureInfo.InvariantCulture);
            SpeedKmh = Double.Parse(reader.GetAttribute(Fields.Speed.Name), CultureInfo.InvariantCulture);
            // Heading and satellite count are parsed as unsigned integers, so a negative value, or
            // a value such as 300 for the byte count, throws.
            Heading = UInt16.Parse(reader.GetAttribute(Fields.Heading.Name));
            DistanceKm = Double.Parse(reader.GetAttribute(Fields.Distance.Name), CultureInfo.InvariantCulture);
            NumSats = Byte.Parse(reader.GetAttribute(Fields.NumGpsSats.Name));
            Hdop = Double.Parse(reader.GetAttribute(Fields.GpsHdop.Name), CultureInfo.InvariantCulture);
            // Pairs with the invariant ToString in WriteXml. That format keeps whole seconds only,
            // so fractions of a second do not survive a round trip.
            Timestamp = DateTime.Parse(reader.GetAttribute(TimestampName), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// ToString uses the invariant culture, so a reader on any machine parses the decimal
        /// separators and dates written here.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            writer.WriteAttributeString(Fields.Latitude.Name, Latitude.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString(Fields.Longitude.Name, Longitude.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString(Fields.Speed.Name, SpeedKmh.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString(Fields.Heading.Name, Heading.ToString());
            writer.WriteAttributeString(Fields.Distance.Name, DistanceKm.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString(Fields.NumGpsSats.Name, NumSats.ToString());
            writer.WriteAttributeString(Fields.GpsHdop.Name, Hdop.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString(TimestampName, Timestamp.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Formats with the current culture, unlike WriteXml, so this text is for display and may
        /// not parse back on another machine.
        /// </summary>
        public override string ToString()
        {
            return String.Format("Lat: {0}, Lon: {1}, Speed: {2}, Heading: {3}, Distance: {4}, NumSats: {5}, HDOP: {6}, Timestamp: {7}. IsValid={8}",
                                 Latitude, Longitude, SpeedKmh, Heading, DistanceKm, NumSats, Hdop, Timestamp, IsValid);
        }
    }
}
