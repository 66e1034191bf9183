/*
 * Packs an anchor location into a fixed 16-byte wire field and unpacks it again.
 * SetValue(IAnchorLocation) scales the readings into integer properties. ToBuffer lays those out
 * at the Offsets positions, reversing each multi-byte value from BitConverter order, and
 * SetValue(byte[]) undoes that layout. GetValue then divides the integers back into an
 * SAnchorLocation, so values lose precision to the scaling on the way through.
 */
#region Using Directives

using System;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.Message.Field;

#endregion

namespace SOLRINEX.Framework.Protocol.Unit.v6.Message.Field
{
    public class AnchorLocationDataField : AbstractMessageField {

        #region Const

        public const string NAME = "AnchorLocationData";

        /// <summary>
        /// Four bytes of latitude, four of longitude, one of speed, one of heading, two of distance
        /// and four of timestamp add up to 16.
        /// </summary>
        public const int SIZE = 16;

        private enum Offsets {
            Latitude = 0,
            Longitude = 4,
            Speed = 8,
            Heading = 9,
            Distance = 10,
            Timestamp = 12
        }

        #region Remarkable Values

        private const double HeadingDivider = 2;

        private const double LatLonMultiplier = 1000000;

        private const double DistanceDivider = 1000;

        #endregion Remarkable Values

        #endregion Const

        public override int Size {
            get { return SIZE; }
        }

        #region Ctor

        public AnchorLocationDataField(IFieldInfo fldinfo)
            : base(fldinfo) {
        }

        public AnchorLocationDataField(string sName)
            : base(sName, SIZE) {
        }

        /// <summary>
        /// A null location leaves every property at zero.
        /// </summary>
        public AnchorLocationDataField(string sName, IAnchorLocation location)
            : base(sName, SIZE) {
            if(location != null) {
                SetValue(location);
            }
        }

        #endregion Ctor

        #region Public Base Functions

        public override object GetValue() {
            return new SAnchorLocation {
                                          Latitude = (double) Latitude/LatLonMultiplier,
                                          Longitude = (double) Longitude/LatLonMultiplier,
                                          SpeedKmh = Speed,
                                          Heading = (ushort)(Heading * HeadingDivider),
                                          Distance = (double)DistanceKm / DistanceDivider,
                                          Timestamp = Timestamp == 0 ? DateTime.MinValue : UnixTimeStampField.ConvertFromUnixTimestamp(Timestamp)
                                       };
        }

        /// <summary>
        /// Each step truncates toward zero. Heading 271 halves to 135.5, stores 135 and reads back
        /// as 270; latitude 32.0853 stores 32085300; distance 1.2345 stores 1234 and reads back as
        /// 1.234. Speed fits one byte, so only 0..255 pass the cast unchanged.
        /// </summary>
        public void SetValue(IAnchorLocation location) {
            Heading = (byte)(location.Heading/HeadingDivider);
            Latitude = (int)(location.Latitude*LatLonMultiplier);
            Longitude = (int)(location.Longitude*LatLonMultiplier);
            Speed = (byte)location.SpeedKmh;
            DistanceKm = (ushort)(location.Distance * DistanceDivider);

            // A DateTime.MinValue timestamp leaves Timestamp as it was, which on a fresh field is
            // 0, the value GetValue maps back to DateTime.MinValue.
            if(location.Timestamp > DateTime.MinValue)
                Timestamp = UnixTimeStampField.ConvertToUnixTimestamp(location.Timestamp);
        }

        /// <summary>
        /// Multi-byte values are read by reversing their slice before BitConverter, matching the
        /// reversal ToBuffer applies, so the two are inverses on the same machine.
        /// </summary>
        public override void SetValue(byte[] byarrValue) {
            if(byarrValue == null)
                throw new ArgumentNullException("byarrValue");

            if(byarrValue.Length != SIZE)
                throw new ArgumentOutOfRangeException("byarrValue", string.Format("Buffer length must be: {0} bytes.", SIZE));

            Latitude = BitConverter.ToInt32(ReversedSubArray(byarrValue, 0, 4), 0);
            Longitude = BitConverter.ToInt32(ReversedSubArray(byarrValue, 4, 4), 0);
            Speed = byarrValue[8];
            Heading = byarrValue[9];
            DistanceKm = BitConverter.ToUInt16(ReversedSubArray(byarrValue, 10, 2), 0);
            Timestamp = BitConverter.ToInt32(ReversedSubArray(byarrValue, 12, 4), 0);
        }

        private static byte[] ReversedSubArray(byte[] byArr, int startIndex, int length) {
            var byRes = new byte[length];
            Array.Copy(byArr, startIndex, byRes, 0, length);
            Array.Reverse(byRes);
            return byRes;
        }

        /// <summary>
        /// Single-byte speed and heading are placed as they are. Latitude, longitude, distance and
        /// timestamp are reversed, so their most significant byte comes first on a little-endian
        /// host.
        /// </summary>
        public override byte[] ToBuffer() {
            var byarrRes = new byte[SIZE];

            PlaceInBuffer(ref byarrRes, BitConverter.GetBytes(Latitude), Offsets.Latitude);
            PlaceInBuffer(ref byarrRes, BitConverter.GetBytes(Longitude), Offsets.Longitude);
            PlaceInBuffer(ref byarrRes, Speed, Offsets.Speed);
            PlaceInBuffer(ref byarrRes, Heading, Offsets.Heading);
            PlaceInBuffer(ref byarrRes, BitConverter.GetBytes(DistanceKm), Offsets.Distance);
            PlaceInBuffer(ref byarrRes, BitConverter.GetBytes(Timestamp), Offsets.Timestamp);

            return byarrRes;
        }

        private static void PlaceInBuffer(ref byte[] buffer, byte value, Offsets offset) {
            PlaceInBuffer(ref buffer, new[] { value }, offset);
        }

        /// <summary>
        /// Reverses the caller's array in place, which is harmless here because every caller passes
        /// a freshly created array.
        /// </summary>
        private static void PlaceInBuffer(ref byte[] buffer, byte[] value, Offsets offset) {
            Array.Reverse(value);
            Array.Copy(value, 0, buffer, (int)offset, value.Length);
        }

        #endregion Public Base Functions

        #region Public Properties

        public int Latitude { get; private set; }

        public int Longitude { get; private set; }

        public byte Speed { get; private set; }

        public byte Heading { get; private set; }

        /// <summary>
        /// Holds the distance multiplied by 1000, so the ushort range limits the carried distance
        /// to 0..65.535.
        /// </summary>
        public ushort DistanceKm { get; private set; }

        public int Timestamp { get; private set; }

        #endregion Public Properties
    }
}
