/*
 * Converts a plain location to and from a fixed 14-byte wire field. SetValue(ISLocation) turns the
 * readings into scaled integers, and ToBuffer writes them at the Offsets positions with multi-byte
 * values byte-reversed from BitConverter order. SetValue(byte[]) reads that layout back, and
 * GetValue rebuilds an SLocation by undoing the scaling. The layout matches the anchor field
 * except that it has no distance and the timestamp starts at byte 10.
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
    internal class SLocationDataField : AbstractMessageField {

        #region Const

        public const string NAME = "SLocationData";

        /// <summary>
        /// Latitude and longitude take four bytes each, speed and heading one each, and the
        /// timestamp four: 14 in total.
        /// </summary>
        public const int SIZE = 14;

        private enum Offsets {
            Latitude = 0,
            Longitude = 4,
            Speed = 8,
            Heading = 9,
            Timestamp = 10
        }

        #region Remarkable Values

        private const double HeadingDivider = 2;

        private const double LatLonMultiplier = 1000000;

        #endregion Remarkable Values

        #endregion Const

        public override int Size {
            get { return SIZE; }
        }

        #region Ctor

        public SLocationDataField(IFieldInfo fldinfo)
            : base(fldinfo) {
        }

        public SLocationDataField(string sName)
            : base(sName, SIZE) {
        }

        public SLocationDataField(string sName, ISLocation location)
            : base(sName, SIZE) {
            // Without a location every property stays zero, and GetValue then gives an all-zero
            // SLocation with a DateTime.MinValue timestamp.
            if(location != null) {
                SetValue(location);
            }
        }

        #endregion Ctor

        #region Public Base Functions

        /// <summary>
        /// Heading is doubled back, so an odd original heading returns one lower, and coordinates
        /// are divided by a million: a stored -122419400 gives -122.4194.
        /// </summary>
        public override object GetValue() {
            return new SLocation {
                                     Latitude = (double) Latitude/LatLonMultiplier,
                                     Longitude = (double) Longitude/LatLonMultiplier,
                                     SpeedKmh = Speed,
                                     Heading = (ushort)(Heading * HeadingDivider),
                                     Timestamp = Timestamp == 0 ? DateTime.MinValue : UnixTimeStampField.ConvertFromUnixTimestamp(Timestamp)
                                 };
        }

        /// <summary>
        /// Casts truncate toward zero. Latitude 34.5 stores 34500000, and heading 359 halves to
        /// 179.5 and stores 179. Speeds above 255 do not survive the byte cast unchanged.
        /// </summary>
        public void SetValue(ISLocation location) {
            Heading = (byte)(location.Heading/HeadingDivider);
            Latitude = (int)(location.Latitude*LatLonMultiplier);
            Longitude = (int)(location.Longitude*LatLonMultiplier);
            Speed = (byte)location.SpeedKmh;

            // A DateTime.MinValue timestamp skips conversion and keeps Timestamp at its current
            // value.
            if(location.Timestamp > DateTime.MinValue)
                Timestamp = UnixTimeStampField.ConvertToUnixTimestamp(location.Timestamp);
        }

        public override void SetValue(byte[] byarrValue) {
            if(byarrValue == null)
                throw new ArgumentNullException("byarrValue");

            // An exact length is required because fixed offsets up to byte 13 are read.
            if(byarrValue.Length != SIZE)
                throw new ArgumentOutOfRangeException("byarrValue", string.Format("Buffer length must be: {0} bytes.", SIZE));

            Latitude = BitConverter.ToInt32(ReversedSubArray(byarrValue, 0, 4), 0);
            Longitude = BitConverter.ToInt32(ReversedSubArray(byarrValue, 4, 4), 0);
            Speed = byarrValue[8];
            Heading = byarrValue[9];
            Timestamp = BitConverter.ToInt32(ReversedSubArray(byarrValue, 10, 4), 0);
        }

        private static byte[] ReversedSubArray(byte[] byArr, int startIndex, int length) {
            var byRes = new byte[length];
            Array.Copy(byArr, startIndex, byRes, 0, length);
            Array.Reverse(byRes);
            return byRes;
        }

        /// <summary>
        /// Output is the inverse of SetValue(byte[]): the same offsets and the same byte reversal
        /// for the four-byte values.
        /// </summary>
        public override byte[] ToBuffer() {
            var byarrRes = new byte[SIZE];

            PlaceInBuffer(ref byarrRes, BitConverter.GetBytes(Latitude), Offsets.Latitude);
            PlaceInBuffer(ref byarrRes, BitConverter.GetBytes(Longitude), Offsets.Longitude);
            PlaceInBuffer(ref byarrRes, Speed, Offsets.Speed);
            PlaceInBuffer(ref byarrRes, Heading, Offsets.Heading);
            PlaceInBuffer(ref byarrRes, BitConverter.GetBytes(Timestamp), Offsets.Timestamp);

            return byarrRes;
        }

        private static void PlaceInBuffer(ref byte[] buffer, byte value, Offsets offset) {
            PlaceInBuffer(ref buffer, new[] { value }, offset);
        }

        /// <summary>
        /// Reverses value in place before copying it, so callers must not reuse the array
        /// afterwards; each call here passes a new one.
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

        public int Timestamp { get; private set; }

        #endregion Public Properties
    }
}
