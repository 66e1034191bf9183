/*
 * Converts a GPS fix between a 19-byte wire layout and a Location object in ordinary units.
 * LocationDataField holds the raw scaled integers: SetValue(byte[]) fills them from a received
 * buffer, SetValue(ILocation) scales them from a Location, and ToBuffer writes them back out.
 * GetValue builds a new Location on each call, so editing the returned object does not change the
 * field until it is passed back to SetValue. Location carries the decoded values, checks their
 * ranges, and writes them as invariant-culture XML attributes.
 */
using System;
using System.Globalization;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

using SOLRINEX.Framework.Protocol.Base.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Message.Field;
using SOLRINEX.Framework.Utils;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;


namespace SOLRINEX.Framework.Protocol.Unit.v6.Message.Field
{
    /// <summary>
    /// Decoded fix in degrees, km/h, km and plain HDOP, as produced by LocationDataField.GetValue.
    /// </summary>
    public class Location : ILocation, IXmlSerializable
    {
        private const int MaxLat = 90;
        private const int MaxLon = 180;
        private const int MaxSpeed = 250;
        private const int MaxHeading = 360;
        private const int MaxNumSats = 12;
        private const double MaxHdop = 2.5;
        private const string TimestampName = "Timestamp";

        #region CONSTRUCTORS 
        public Location(){}
        public Location(double latitude, double longitude, double speed, double distance,
            ushort heading, byte numSats, double hdop, DateTime timestamp)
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
        #endregion

        #region Properties
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public double SpeedKmh { get; set; }
        public double DistanceKm { get; set; }
        public ushort Heading { get; set; }
        public byte NumSats { get; set; }
        public double Hdop  { get; set; }
        public DateTime Timestamp { get; set; }  

        /// <summary>
        /// An all-zero fix is rejected first; otherwise each value must be within its limit,
        /// inclusive, e.g. Latitude -90 and Heading 360 both pass.
        /// </summary>
        public bool IsValid
        {
            get
            {
                if (IsEmpty) return false;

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
            get
            {
                return Common.IsDateTimeValid(Timestamp);
            }
        }

        /// <summary>
        /// Distance, NumSats, Hdop and Timestamp are not considered, so a fix at 0,0 with speed and
        /// heading 0 counts as empty whatever its satellite count.
        /// </summary>
        private bool IsEmpty
        {
            get
            {
                return (Latitude == 0) && (Longitude == 0)
                    && (SpeedKmh == 0) && (Heading == 0);
            }
        }
        #endregion

        #region Read/Write Xml

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            // Reads the attributes of the reader's current element; the caller must already be
            // positioned on it.
            Latitude = double.Parse(reader.GetAttribute(Fields.Latitude.Name), CultureInfo.InvariantCulture);
            Longitude = double.Parse(reader.GetAttribute(Fields.Longitude.Name), CultureInfo.InvariantCulture);
            SpeedKmh = double.Parse(reader.GetAttribute(Fields.Speed.Name), CultureInfo.InvariantCulture);
            Heading = ushort.Parse(reader.GetAttribute(Fields.Heading.Name));
            DistanceKm = double.Parse(reader.GetAttribute(Fields.Distance.Name), CultureInfo.InvariantCulture);
            NumSats =  byte.Parse(reader.GetAttribute(Fields.NumGpsSats.Name));
            Hdop = double.Parse(reader.GetAttribute(Fields.GpsHdop.Name), CultureInfo.InvariantCulture);
            // Parsed with the invariant culture, as WriteXml writes it, so it reads back on any machine.
            Timestamp = DateTime.Parse(reader.GetAttribute(TimestampName), CultureInfo.InvariantCulture);
        }

        public void WriteXml(XmlWriter writer)
        {
            // Invariant culture keeps the decimal point as '.' whatever the machine's locale.
            writer.WriteAttributeString(Fields.Latitude.Name, Latitude.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString(Fields.Longitude.Name, Longitude.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString(Fields.Speed.Name, SpeedKmh.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString(Fields.Heading.Name, Heading.ToString());
            writer.WriteAttributeString(Fields.Distance.Name, DistanceKm.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString(Fields.NumGpsSats.Name, NumSats.ToString());
            writer.WriteAttributeString(Fields.GpsHdop.Name, Hdop.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString(TimestampName, Timestamp.ToString(CultureInfo.InvariantCulture));  
        }
        #endregion

        public override string ToString()
        {
            return String.Format("Lat: {0}, Lon: {1}, Speed: {2}, Heading: {3}, Distance: {4}, NumSats: {5}, HDOP: {6}, Timestamp: {7}. IsValid={8}",
                Latitude, Longitude, SpeedKmh, Heading, DistanceKm, NumSats, Hdop, Timestamp, IsValid);
        }
    }

    /// <summary>
    /// Each property below holds the value in its stored, scaled integer form, not in degrees or
    /// km/h.
    /// </summary>
    public class LocationDataField : AbstractMessageField
    {
        #region Constants

        public const string NAME = "LocationData";
        /// <summary>
        /// 4+4+2+1+2+1+1+4 bytes, matching the offsets below: the field ends at Timestamp offset 15
        /// plus 4.
        /// </summary>
        public const int SIZE = 19;

        /// <summary>
        /// Heading is in degrees in the range (0..360), stored as degrees/2 i.e. (0..180).
        /// </summary>
        private const double HeadingDivider = 2.0;

        /// <summary>
        /// Speed is in KM/H, stored as (KM/H * 100)
        /// </summary>
        private const double SpeedMultiplier = 100.0;

        /// <summary>
        /// Mileage is in KM, stored as (KM * 10)
        /// </summary>
        private const double DistanceDivider = 10.0;

        /// <summary>
        /// Latitude and longitude are in degree/1,000,000.
        /// </summary>
        private const double LatLonMultiplier = 1000000.0;

        /// <summary>
        /// HDOP is stored as (HDOP * 10)
        /// </summary>
        private const double HdopMultiplier = 10.0;

        /// <summary>
        /// Field offsets
        /// </summary>
        private enum Offsets
        {
            Latitude = 0,
            Longitude = 4,
            Speed = 8,
            Heading = 10,
            Distance = 11,
            NumSats = 13,
            Hdop = 14,
            Timestamp = 15
        }

        public override int Size { get { return SIZE; } }
        #endregion

        //Constructors
        #region CONSTRUCTORS
        public LocationDataField(SOLRINEX.Framework.Protocol.Base.Interface.Message.Field.IFieldInfo fldinfo) : base(fldinfo) {}

        public LocationDataField(String sName)
            : base(sName, SIZE)
        {
        }

        public LocationDataField(String sName, ILocation location)
            : base(sName, SIZE)
        {
            // With a null location every raw value stays 0, which decodes as an empty fix with
            // Timestamp DateTime.MinValue.
            if (location != null) SetValue(location);
        }

        #endregion

        public override object GetValue()
        {
            // Reverses the scaling, e.g. raw Latitude 32085300 gives 32.0853 and raw Heading 135
            // gives 270 degrees.
            Location location = new Location
            {
                Latitude = Latitude / LatLonMultiplier,
                Longitude = Longitude / LatLonMultiplier,
                DistanceKm = Distance / DistanceDivider,
                SpeedKmh = Speed / SpeedMultiplier,
                Heading = (ushort)(Heading * HeadingDivider),
                NumSats = NumSats,
                Hdop = Hdop / HdopMultiplier,
                Timestamp = Timestamp == 0 ? DateTime.MinValue : UnixTimeStampField.ConvertFromUnixTimestamp(Timestamp)
            };

            return location;
        }

        public void SetValue(ILocation location)
        {
            // Each cast truncates rather than rounds: 1234.56 km becomes 12345, and heading 271
            // becomes byte 135, which decodes as 270. The ushort fields cap speed at 655.35 km/h
            // and distance at 6553.5 km.
            Distance = (ushort)(location.DistanceKm * DistanceDivider);
            Heading = (byte)(location.Heading / HeadingDivider);
            Latitude = (int)(location.Latitude * LatLonMultiplier);
            Longitude = (int)(location.Longitude * LatLonMultiplier);
            Speed = (ushort)(location.SpeedKmh * SpeedMultiplier);
            NumSats = location.NumSats;
            Hdop = (byte)(location.Hdop * HdopMultiplier);
            // A MinValue timestamp leaves the current raw Timestamp as it was, which is 0 for a
            // new field.
            if (location.Timestamp > DateTime.MinValue)
            {
                Timestamp = UnixTimeStampField.ConvertToUnixTimestamp(location.Timestamp);
            }
        }

        public override void SetValue(byte[] byarrValue)
        {
            // The buffer must be exactly SIZE bytes; these literal offsets repeat the Offsets
            // enum.
            if (byarrValue == null) throw new ArgumentNullException("byarrValue");
            if (byarrValue.Length != SIZE) throw new ArgumentOutOfRangeException(
                "byarrValue", String.Format("Buffer length must be: {0} bytes.", SIZE));

            Latitude = BitConverter.ToInt32(ReversedSubArray(byarrValue, 0, 4), 0);
            Longitude = BitConverter.ToInt32(ReversedSubArray(byarrValue, 4, 4), 0);
            // Multi-byte values are stored in the reverse of BitConverter's order, so e.g. bytes
            // 01 2C at offset 8 give speed 300, i.e. 3.00 km/h on a little-endian host.
            Speed = BitConverter.ToUInt16(ReversedSubArray(byarrValue, 8, 2), 0);
            Distance = BitConverter.ToUInt16(ReversedSubArray(byarrValue, 11, 2), 0);
            Heading = byarrValue[10];
            NumSats = byarrValue[13];
            Hdop = byarrValue[14];
            Timestamp = BitConverter.ToInt32(ReversedSubArray(byarrValue, 15, 4), 0);
        }

        /// <summary>
        /// Copies a part of the buffer and reverses its byte order for numeric conversion
        /// </summary>
        private static byte[] ReversedSubArray(byte[] byArr, int startIndex, int length)
        {
            // Works on a copy, so the caller's buffer is not reversed in place.
            var subArr = new byte[length];
            Array.Copy(byArr, startIndex, subArr, 0, length);
            Array.Reverse(subArr);
            return subArr;
        }

        public override byte[] ToBuffer()
        {
            // Each value's bytes are reversed before placement, mirroring the decoding in
            // SetValue(byte[]).
            var buffer = new byte[SIZE];
            PlaceInBuffer(ref buffer, BitConverter.GetBytes(Latitude), Offsets.Latitude);
            PlaceInBuffer(ref buffer, BitConverter.GetBytes(Longitude), Offsets.Longitude);
            PlaceInBuffer(ref buffer, BitConverter.GetBytes(Speed), Offsets.Speed);
            PlaceInBuffer(ref buffer, BitConverter.GetBytes(Distance), Offsets.Distance);
            PlaceInBuffer(ref buffer, Heading, Offsets.Heading);
            PlaceInBuffer(ref buffer, NumSats, Offsets.NumSats);
            PlaceInBuffer(ref buffer, Hdop, Offsets.Hdop);
            PlaceInBuffer(ref buffer, BitConverter.GetBytes(Timestamp), Offsets.Timestamp);
            return buffer;
        }

       
        private static void PlaceInBuffer(ref byte[] buffer, byte value, Offsets offset)
        {
            PlaceInBuffer(ref buffer, new byte[]{value}, offset);
        }

        private static void PlaceInBuffer(ref byte[] buffer, byte[] value, Offsets offset )
        {
            // Reverses the passed array itself; the callers pass fresh arrays from GetBytes, so
            // nothing shared is altered.
            Array.Reverse(value);
            Array.Copy(value, 0, buffer, (int) offset, value.Length);
        }

        public int Latitude { get; private set; }

        public int Longitude { get; private set; }

        public ushort Speed { get; private set; }

        public ushort Distance { get; private set; }

        public byte Heading { get; private set; }

        public byte NumSats { get; private set; }

        public byte Hdop { get; private set; }

        public int Timestamp { get; private set; }
    }
}
