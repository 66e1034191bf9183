/*
 * Holds one position fix in plain units (degrees, km/h, km, heading in degrees, satellite count,
 * HDOP and a timestamp), judges whether it is plausible, and round-trips it through XML
 * attributes. IsValid first rejects an all-zero fix through IsEmpty, then checks each value
 * against the limits in the constants. The timestamp is not part of IsValid; it is checked
 * separately through IsValidTimestamp. ReadXml and WriteXml use the same attribute names and the
 * invariant culture, so what one writes the other parses back.
 */
using System;
using System.Globalization;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using static SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields;
using SOLRINEX.Framework.Utils;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Message.Field
{
    public class Location : ILocation, IXmlSerializable
    {
        /// <summary>
        /// These limits are used only by IsValid. Latitude and longitude are compared by absolute
        /// value, so both hemispheres pass, e.g. -33.9 passes because 33.9 &lt;= 90. Heading 360 is
        /// accepted inclusively.
        /// </summary>
        private const int MaxLat = 90, MaxLon = 180, MaxSpeed = 250, MaxHeading = 360,
                          MaxNumSats = 12;
        /// <summary>
        /// A fix with HDOP 2.6 fails IsValid; 2.5 still passes.
        /// </summary>
        private const double MaxHdop = 2.5;
        /// <summary>
        /// The timestamp attribute name is a literal here, while the other attribute names come
        /// from Fields.
        /// </summary>
        private const string TimestampName = "Timestamp";


        public Location() { }
        /// <summary>
        /// Values are stored without checks; an out-of-range value is kept and is only reported
        /// through IsValid.
        /// </summary>
        public Location(double latitude, double longitude, double speed, double distance, ushort heading, byte numSats, double hdop, DateTime timestamp) {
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

        public bool IsValid
        {
            get
            {
                // A fix whose latitude, longitude, speed and heading are all exactly zero counts
                // as no fix, even if NumSats, Hdop or DistanceKm are set.
                if (IsEmpty) return false;
                return Math.Abs(Latitude) <= MaxLat &&
                       Math.Abs(Longitude) <= MaxLon &&
                       SpeedKmh <= MaxSpeed &&
                       Heading <= MaxHeading &&
                       NumSats <= MaxNumSats &&
                       Hdop <= MaxHdop;
            }
        }

        /// <summary>
        /// Validity is delegated to Common.IsDateTimeValid and is independent of IsValid.
        /// </summary>
        public bool IsValidTimestamp { get { return Common.IsDateTimeValid(Timestamp); } }
        private bool IsEmpty
        {
            // The comparisons are exact, so a latitude of 0.000001 already makes the fix
            // non-empty.
            get { return Latitude == 0 && Longitude == 0 && SpeedKmh == 0 && Heading == 0; }
        }

        public XmlSchema GetSchema() { return null; }
        /// <summary>
        /// All eight attributes are required; a missing one gives a null string and the parse
        /// throws. Numbers and the date use the invariant culture.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            Latitude = double.Parse(reader.GetAttribute(Fields.Latitude.Name), CultureInfo.InvariantCulture);
            Longitude = double.Parse(reader.GetAttribute(Fields.Longitude.Name), CultureInfo.InvariantCulture);
            SpeedKmh = double.Parse(reader.GetAttribute(Fields.Speed.Name), CultureInfo.InvariantCulture);
            // Heading and NumSats are integers parsed without a culture. A value too large for the
            // type, e.g. "300" for NumSats, throws OverflowException.
            Heading = ushort.Parse(reader.GetAttribute(Fields.Heading.Name));
            DistanceKm = double.Parse(reader.GetAttribute(Fields.Distance.Name), CultureInfo.InvariantCulture);
            NumSats = byte.Parse(reader.GetAttribute(Fields.NumGpsSats.Name));
            Hdop = double.Parse(reader.GetAttribute(Fields.GpsHdop.Name), CultureInfo.InvariantCulture);
            // This parses the invariant general pattern written at the end of WriteXml. That
            // pattern carries whole seconds, so milliseconds do not survive a write and read.
            Timestamp = DateTime.Parse(reader.GetAttribute(TimestampName), CultureInfo.InvariantCulture);
        }

        public void WriteXml(XmlWriter writer)
        {
            // Written in the invariant culture, which is how ReadXml parses them back.
            writer.WriteAttributeString(Fields.Latitude.Name, Latitude.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString(Fields.Longitude.Name, Longitude.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString(Fields.Speed.Name, SpeedKmh.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString(Fields.Heading.Name, Heading.ToString());
            writer.WriteAttributeString(Fields.Distance.Name, DistanceKm.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString(Fields.NumGpsSats.Name, NumSats.ToString());
            writer.WriteAttributeString(Fields.GpsHdop.Name, Hdop.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString(TimestampName, Timestamp.ToString(CultureInfo.InvariantCulture));
        }

        public override string ToString()
        {
            // The text includes the IsValid result, so it is computed on every call.
            return string.Format("Lat: {0}, Lon: {1}, Speed: {2}, Heading: {3}, Distance: {4}, " +
                                 "NumSats: {5}, HDOP: {6}, Timestamp: {7}. IsValid={8}", Latitude, Longitude, SpeedKmh,
                                                                                         Heading, DistanceKm,
                                                                                         NumSats, Hdop, Timestamp, IsValid);
        }
    }
}
