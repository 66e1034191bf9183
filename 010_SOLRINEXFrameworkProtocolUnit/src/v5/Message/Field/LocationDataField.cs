/*
 * Packs a location fix into a fixed 19-byte big-endian record and back. SetValue(ILocation) scales
 * the doubles into integers (microdegrees, hundredths of km/h, tenths of km and of HDOP,
 * two-degree heading steps) plus Unix seconds, and GetValue divides them back into a new Location.
 * SetValue(byte[]) reads the record at the positions in Offsets, and ToBuffer writes the same
 * layout. The integer properties are the state shared by both directions: the record is always
 * built from them and decoded into them.
 */
using System;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.Message.Field;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Message.Field
{
    public class LocationDataField : AbstractMessageField
    {
        public const string NAME = "LocationData";
        /// <summary>
        /// Widths 4+4+2+1+2+1+1+4 give 19, which equals the Timestamp offset 15 plus its 4 bytes.
        /// </summary>
        public const int SIZE = 19;

        public LocationDataField(IFieldInfo fldinfo) : base(fldinfo) { }
        public LocationDataField(string sName) : base(sName, SIZE) { }
        /// <summary>
        /// A null location skips SetValue, so every encoded value stays zero and decodes to zeros
        /// and DateTime.MinValue.
        /// </summary>
        public LocationDataField(string sName, ILocation location) : base(sName, SIZE)
        {
            if (location != null)
            {
                SetValue(location);
            }
        }

        public override int Size { get { return SIZE; } }
        /// <summary>
        /// The heading travels in one byte as half its value. For example, 359 becomes 179.5, is
        /// truncated to 179 and decodes to 358, so odd headings lose one degree.
        /// </summary>
        private const double HeadingDivider = 2.0;
        /// <summary>
        /// Speed travels in hundredths, e.g. 87.35 km/h is stored as 8735. The ushort tops out at
        /// 655.35 km/h.
        /// </summary>
        private const double SpeedMultiplier = 100;
        /// <summary>
        /// Distance travels in tenths, e.g. 1234.56 km is stored as 12345 and decodes to 1234.5.
        /// </summary>
        private const double DistanceDivider = 10.0;
        /// <summary>
        /// Latitude and longitude travel in microdegrees, e.g. 32.0853 is stored as 32085300.
        /// </summary>
        private const double LatLonMultiplier = 1000000;
        /// <summary>
        /// HDOP travels in tenths in one byte, e.g. 1.25 is stored as 12 and decodes to 1.2; the
        /// byte tops out at 25.5.
        /// </summary>
        private const double HdopMultiplier = 10.0;

        public int Latitude { get; private set; }
        public int Longitude { get; private set; }
        public ushort Speed { get; private set; }
        public ushort Distance { get; private set; }
        public byte Heading { get; private set; }
        public byte NumSats { get; private set; }
        public byte Hdop { get; private set; }
        /// <summary>
        /// Unix seconds; 0 means no timestamp was stored.
        /// </summary>
        public int Timestamp { get; private set; }

        /// <summary>
        /// Each call builds a new Location, so changing the result does not change this field until
        /// it is passed back to SetValue.
        /// </summary>
        public override object GetValue()
        {
            // A stored timestamp of 0 decodes to DateTime.MinValue, the same value SetValue skips
            // when encoding.
            return new Location()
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
        }

        public void SetValue(ILocation location)
        {
            // The casts truncate toward zero instead of rounding, which is where the precision
            // losses in the examples above come from.
            Distance = (ushort)(location.DistanceKm * DistanceDivider);
            Heading = (byte)(location.Heading / HeadingDivider);
            Latitude = (int)(location.Latitude * LatLonMultiplier);
            Longitude = (int)(location.Longitude * LatLonMultiplier);
            Speed = (ushort)(location.SpeedKmh * SpeedMultiplier);
            NumSats = location.NumSats;
            Hdop = (byte)(location.Hdop * HdopMultiplier);
            // When the timestamp is DateTime.MinValue, the previously stored Timestamp is left
            // unchanged rather than reset to 0.
            if (location.Timestamp > DateTime.MinValue)
                Timestamp = UnixTimeStampField.ConvertToUnixTimestamp(location.Timestamp);
        }

        #region Set Value & ToBuffer
        /// <summary>
        /// These are byte positions, each the previous one plus its width: Latitude 0, Longitude 4,
        /// Speed 8, Heading 10, Distance 11, NumSats 13, Hdop 14, Timestamp 15.
        /// </summary>
        enum Offsets
        {
            Latitude = 0,
            Longitude = Latitude + 4,
            Speed = Longitude + 4,
            Heading = Speed + 2,
            Distance = Heading + 1,
            NumSats = Distance + 2,
            Hdop = NumSats + 1,
            Timestamp = Hdop + 1
        }

        public override void SetValue(byte[] byarrValue)
        {
            if (byarrValue == null)
                throw new ArgumentNullException("byarrValue");
            // Only an exact 19-byte slice is accepted; shorter or longer buffers throw before any
            // property changes.
            if (byarrValue.Length != SIZE)
                throw new ArgumentOutOfRangeException("byarrValue", string.Format("Buffer length must be: {0} bytes.", SIZE));
            // Multi-byte values are sent most significant byte first. Reversing a copy turns them
            // into the little-endian order BitConverter expects on a little-endian host.
            Latitude = BitConverter.ToInt32(ReversedSubArray(byarrValue, (int)Offsets.Latitude, 4), 0);
            Longitude = BitConverter.ToInt32(ReversedSubArray(byarrValue, (int)Offsets.Longitude, 4), 0);
            Speed = BitConverter.ToUInt16(ReversedSubArray(byarrValue, (int)Offsets.Speed, 2), 0);
            Distance = BitConverter.ToUInt16(ReversedSubArray(byarrValue, (int)Offsets.Distance, 2), 0);
            // Single bytes need no reordering.
            Heading = byarrValue[(int)Offsets.Heading];
            NumSats = byarrValue[(int)Offsets.NumSats];
            Hdop = byarrValue[(int)Offsets.Hdop];
            Timestamp = BitConverter.ToInt32(ReversedSubArray(byarrValue, (int)Offsets.Timestamp, 4), 0);
        }

        /// <summary>
        /// This works on a copy, so the caller's buffer is left unchanged.
        /// </summary>
        private static byte[] ReversedSubArray(byte[] byArr, int startIndex, int length)
        {
            var res = new byte[length];
            Array.Copy(byArr, startIndex, res, 0, length);
            Array.Reverse(res);
            return res;
        }

        public override byte[] ToBuffer()
        {
            // The writes follow the same Offsets as SetValue(byte[]), so ToBuffer followed by
            // SetValue(byte[]) restores the same integers.
            var bytarrBuffer = new byte[SIZE];
            
            PlaceInBuffer(ref bytarrBuffer, BitConverter.GetBytes(Latitude), Offsets.Latitude);
            PlaceInBuffer(ref bytarrBuffer, BitConverter.GetBytes(Longitude), Offsets.Longitude);
            PlaceInBuffer(ref bytarrBuffer, BitConverter.GetBytes(Speed), Offsets.Speed);
            PlaceInBuffer(ref bytarrBuffer, BitConverter.GetBytes(Distance), Offsets.Distance);
            PlaceInBuffer(ref bytarrBuffer, Heading, Offsets.Heading);
            PlaceInBuffer(ref bytarrBuffer, NumSats, Offsets.NumSats);
            PlaceInBuffer(ref bytarrBuffer, Hdop, Offsets.Hdop);
            PlaceInBuffer(ref bytarrBuffer, BitConverter.GetBytes(Timestamp), Offsets.Timestamp);
            

            return bytarrBuffer;
        }

        private static void PlaceInBuffer(ref byte[] buffer, byte value, Offsets offset)
        {
            // The byte is wrapped in a one-element array; reversing it has no effect, but this
            // reuses the shared copy path.
            PlaceInBuffer(ref buffer, new byte[] { value }, offset);
        }

        private static void PlaceInBuffer(ref byte[] buffer, byte[] value, Offsets offset)
        {
            // The reversal happens in place on the array from BitConverter.GetBytes, which is
            // created fresh for each call.
            Array.Reverse(value); // Big Endian conversion
            Array.Copy(value, 0, buffer, (int)offset, value.Length);
        }
        #endregion
    }
}
