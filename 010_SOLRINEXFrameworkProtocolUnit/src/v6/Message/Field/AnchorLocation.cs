/*
 * Models a reported location with range checks and XML round-tripping, plus an anchor variant that
 * adds a distance. SLocation holds coordinates, speed, heading, timestamp and an anchor flag. It
 * decides validity from fixed limits and writes or reads these values as XML attributes, using
 * invariant-culture text for the doubles and the date. SAnchorLocation inherits those properties
 * and replaces ReadXml and WriteXml with versions that also carry Distance.
 */
using System;
using System.Globalization;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Utils;

namespace SOLRINEX.Framework.Protocol.Unit.v6.Message.Field {
    /// <summary>
    /// The read and write methods hide the base ones with new rather than override them. Because
    /// the class lists IXmlSerializable again, calls through that interface reach these versions,
    /// but calls through an SLocation reference reach the base ones and skip Distance.
    /// </summary>
    public class SAnchorLocation : SLocation, IAnchorLocation, IXmlSerializable {
        private const string TimestampName = "Timestamp";

        #region Ctors

        public SAnchorLocation() { }

        public SAnchorLocation(double latitude, double longitude, ushort speed, ushort heading, double distance, DateTime timestamp,
                               bool isAnchor) {
            Latitude = latitude;
            Longitude = longitude;
            SpeedKmh = speed;
            Heading = heading;
            Distance = distance;
            Timestamp = timestamp;
            IsAnchor = isAnchor;
        }

        #endregion

        #region Public Properties

        public double Distance { get; set; }

        #endregion

        #region IXmlSerializable Functions

        /// <summary>
        /// Repeats the base attribute reads before reading Distance; a missing attribute makes the
        /// matching Parse throw.
        /// </summary>
        public new void ReadXml(XmlReader reader) {
            Latitude = double.Parse(reader.GetAttribute(Fields.Latitude.Name), CultureInfo.InvariantCulture);
            Longitude = double.Parse(reader.GetAttribute(Fields.Longitude.Name), CultureInfo.InvariantCulture);
            SpeedKmh = ushort.Parse(reader.GetAttribute(Fields.Speed.Name));
            Heading = ushort.Parse(reader.GetAttribute(Fields.Heading.Name));

            Distance = double.Parse(reader.GetAttribute(Fields.Distance.Name), CultureInfo.InvariantCulture);
            // Parsed with the invariant culture, as WriteXml writes it, so it reads back on any machine.
            Timestamp = DateTime.Parse(reader.GetAttribute(TimestampName), CultureInfo.InvariantCulture);
        }

        public new void WriteXml(XmlWriter writer) {
            writer.WriteAttributeString(Fields.Latitude.Name, Latitude.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString(Fields.Longitude.Name, Longitude.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString(Fields.Speed.Name, SpeedKmh.ToString());
            writer.WriteAttributeString(Fields.Heading.Name, Heading.ToString());

            writer.WriteAttributeString(Fields.Distance.Name, Distance.ToString(CultureInfo.InvariantCulture));
            // Written with the invariant culture, which is how ReadXml parses it back.
            writer.WriteAttributeString(TimestampName, Timestamp.ToString(CultureInfo.InvariantCulture));
        }

        #endregion

        public override string ToString() {
            return string.Format("Lat: {0}, Lon: {1}, Speed: {2}, Heading: {3},  Distance: {4}, Timestamp: {5}. IsValid={6}", Latitude, Longitude, SpeedKmh, Heading, Distance, Timestamp, IsValid);
        }
    }

    public class SLocation : ISLocation, IXmlSerializable {
        /// <summary>
        /// Limits used by IsValid, each compared inclusively: absolute latitude up to 90, absolute
        /// longitude up to 180, speed up to 250 and heading up to 360.
        /// </summary>
        private const int MaxLat = 90;
        private const int MaxLon = 180;
        private const int MaxSpeed = 250;
        private const int MaxHeading = 360;

        #region Ctors

        private const string TimestampName = "Timestamp";

        public SLocation() { }

        public SLocation(double latitude, double longitude, ushort speed, ushort heading, DateTime timestamp, bool isAnchor) {
            Latitude = latitude;
            Longitude = longitude;
            SpeedKmh = speed;
            Heading = heading;
            Timestamp = timestamp;
            IsAnchor = isAnchor;
        }

        #endregion

        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public ushort SpeedKmh { get; set; }
        public ushort Heading { get; set; }
        public DateTime Timestamp { get; set; }

        public bool IsAnchor { get; set; }

        /// <summary>
        /// An all-zero fix counts as invalid before any range test; otherwise every limit must
        /// hold. For example, latitude 32.1, longitude 34.8, speed 60 and heading 370 fails only on
        /// heading and yields false. The timestamp plays no part here; IsValidTimestamp reports on
        /// it separately.
        /// </summary>
        public bool IsValid {
            get {
                if (IsEmpty) {
                    return false;
                }
                return Math.Abs(Latitude) <= MaxLat && Math.Abs(Longitude) <= MaxLon && SpeedKmh <= MaxSpeed &&
                       !(Heading > MaxHeading);
            }
        }

        public bool IsValidTimestamp {
            get { return Common.IsDateTimeValid(Timestamp); }
        }

        /// <summary>
        /// Timestamp and IsAnchor are ignored, so a zero position with zero speed and heading is
        /// empty whatever its time.
        /// </summary>
        private bool IsEmpty {
            get { return Latitude == 0 && Longitude == 0 && SpeedKmh == 0 && Heading == 0; }
        }

        #region IXmlSerializable Functions

        public XmlSchema GetSchema() {
            return null;
        }

        /// <summary>
        /// Reads only the five written attributes; IsAnchor is not in the XML and keeps whatever
        /// value the instance already has.
        /// </summary>
        public void ReadXml(XmlReader reader) {
            Latitude = double.Parse(reader.GetAttribute(Fields.Latitude.Name), CultureInfo.InvariantCulture);
            Longitude = double.Parse(reader.GetAttribute(Fields.Longitude.Name), CultureInfo.InvariantCulture);
            SpeedKmh = ushort.Parse(reader.GetAttribute(Fields.Speed.Name));
            Heading = ushort.Parse(reader.GetAttribute(Fields.Heading.Name));

            Timestamp = DateTime.Parse(reader.GetAttribute(TimestampName), CultureInfo.InvariantCulture);
        }

        public void WriteXml(XmlWriter writer) {
            writer.WriteAttributeString(Fields.Latitude.Name, Latitude.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString(Fields.Longitude.Name, Longitude.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString(Fields.Speed.Name, SpeedKmh.ToString());
            writer.WriteAttributeString(Fields.Heading.Name, Heading.ToString());
            // The invariant general date format keeps whole seconds only, so fractional seconds
            // and the DateTime kind do not survive a write and read cycle.
            writer.WriteAttributeString(TimestampName, Timestamp.ToString(CultureInfo.InvariantCulture));
        }

        #endregion

        public override string ToString() {
            return string.Format("Lat: {0}, Lon: {1}, Speed: {2}, Heading: {3},  Timestamp: {4}. IsValid={5}", Latitude, Longitude, SpeedKmh,
                                 Heading, Timestamp, IsValid);
        }
    }
}
