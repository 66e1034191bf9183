/*
 * Encodes an anchor GPS fix as a 16-byte field and decodes it back. SetValue(IAnchorLocation)
 * scales the location into integer properties: latitude and longitude times one million, heading
 * halved, distance times one thousand, and the timestamp as Unix seconds. ToBuffer writes these at
 * the Offsets positions, SetValue(byte[]) reads them from the same positions, and GetValue undoes
 * the scaling into a new SAnchorLocation. Because of the integer storage, a round trip through
 * this field truncates values to its resolution.
 */
using System;
using System.Text;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.Message.Field;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Message.Field
{
    public class AnchorLocationDataField : AbstractMessageField
    {
        #region Fields

        public const string NAME = "AnchorLocationData";
        public const int SIZE = 16;
        /// <summary>
        /// Heading is kept at half resolution in one byte, so 270 degrees is stored as 135 and
        /// GetValue gives 270 again; 271 is also stored as 135 and reads back as 270.
        /// </summary>
        private const double HeadingDivider = 2;
        /// <summary>
        /// Latitude and longitude are kept as millionths of a degree in an int, so 32.5 is stored
        /// as 32500000. Even 180 degrees needs only 180000000, well inside the int range.
        /// </summary>
        private const double LatLonMultiplier = 1000000;
        /// <summary>
        /// Distance is multiplied by this before the cast to ushort, so 12.5 is stored as 12500 and
        /// values whose product exceeds 65535 do not fit.
        /// </summary>
        private const double DistanceDivider = 1000;

        #endregion

        #region C'Tor

        public AnchorLocationDataField(IFieldInfo fldinfo) : base(fldinfo)
        {
        }

        public AnchorLocationDataField(string sName) : base(sName, SIZE)
        {
        }
        
        public AnchorLocationDataField(string sName, IAnchorLocation location) : base(sName, SIZE)
        {
            if (location != null)
                SetValue(location);
        }
        #endregion Constructors + Destructor

        #region override methods

        public override int Size { get { return SIZE; } }

        public override object GetValue()
        {
            return new SAnchorLocation
                       {
                           Latitude = Latitude / LatLonMultiplier,
                           Longitude = Longitude / LatLonMultiplier,
                           SpeedKmh = Speed,
                           Heading = (ushort)(Heading * HeadingDivider),
                           Distance = DistanceKm / DistanceDivider,
                           Timestamp = Timestamp == 0 ? DateTime.MinValue : UnixTimeStampField.ConvertFromUnixTimestamp(Timestamp)
                       };
        }

        /// <summary>
        /// The casts truncate toward zero, so fractional millionths of a degree and the odd half of
        /// a heading are dropped. Speed is cast to byte, so only 0 to 255 km/h keep their value.
        /// </summary>
        public void SetValue(IAnchorLocation location)
        {
            Heading     = (byte)(location.Heading / HeadingDivider);
            Latitude    = (int)(location.Latitude * LatLonMultiplier);
            Longitude   = (int)(location.Longitude * LatLonMultiplier);
            Speed       = (byte)location.SpeedKmh;
            DistanceKm  = (ushort)(location.Distance * DistanceDivider);

            // With DateTime.MinValue the stored Timestamp keeps its previous value, which is zero
            // on a new field, so GetValue returns MinValue again.
            if (location.Timestamp > DateTime.MinValue)
                Timestamp = UnixTimeStampField.ConvertToUnixTimestamp(location.Timestamp);
        }

        private enum Offsets
        {
            Latitude = 0,
            Longitude = 4,
            Speed = 8,
            Heading = 9,
            Distance = 10,
            Timestamp = 12,
        }

        public int Latitude { get; private set; }
        public int Longitude { get; private set; }
        public byte Speed { get; private set; }
        public byte Heading { get; private set; }
        public ushort DistanceKm { get; private set; }
        public int Timestamp { get; private set; }

        public override void SetValue(byte[] byarrValue)
        {
            if (byarrValue == null)
            {
                throw new ArgumentNullException("byarrValue");
            }
            if (byarrValue.Length != SIZE)
            {
                throw new ArgumentOutOfRangeException("byarrValue", string.Format("Buffer length must be: {0} bytes.", SIZE));
            }
            // Each multi-byte value is copied out and reversed before BitConverter reads it,
            // undoing the reversal in ToBuffer. On a little-endian host, each value is therefore
            // held in the buffer most significant byte first.
            Latitude = BitConverter.ToInt32(ReversedSubArray(byarrValue, 0, 4), 0);
            Longitude = BitConverter.ToInt32(ReversedSubArray(byarrValue, 4, 4), 0);
            Speed = byarrValue[8];
            Heading = byarrValue[9];
            DistanceKm = BitConverter.ToUInt16(ReversedSubArray(byarrValue, 10, 2), 0);
            Timestamp = BitConverter.ToInt32(ReversedSubArray(byarrValue, 12, 4), 0);
        }

        private static byte[] ReversedSubArray(byte[] byArr, int startIndex, int length)
        {
            var buffer = new byte[length];
            Array.Copy(byArr, startIndex, buffer, 0, length);
            Array.Reverse(buffer);
            return buffer;
        }

        public override byte[] ToBuffer()
        {
            var buffer = new byte[SIZE];           
            PlaceInBuffer(ref buffer, BitConverter.GetBytes(Latitude), Offsets.Latitude);
            PlaceInBuffer(ref buffer, BitConverter.GetBytes(Longitude), Offsets.Longitude);
            PlaceInBuffer(ref buffer, Speed, Offsets.Speed);
            PlaceInBuffer(ref buffer, Heading, Offsets.Heading);
            PlaceInBuffer(ref buffer, BitConverter.GetBytes(DistanceKm), Offsets.Distance);
            PlaceInBuffer(ref buffer, BitConverter.GetBytes(Timestamp), Offsets.Timestamp);
            return buffer;
        }

        private static void PlaceInBuffer(ref byte[] buffer, byte value, Offsets offset)
        {
            PlaceInBuffer(ref buffer, new[] { value }, offset);
        }

        /// <summary>
        /// Reverses the caller's array in place before copying. The arrays from
        /// BitConverter.GetBytes are new on each call, so the reversal is not seen anywhere else.
        /// </summary>
        private static void PlaceInBuffer(ref byte[] buffer, byte[] value, Offsets offset)
        {
            Array.Reverse(value);
            Array.Copy(value, 0, buffer, (int)offset, value.Length);
        }

        #endregion override methods
    }
}
