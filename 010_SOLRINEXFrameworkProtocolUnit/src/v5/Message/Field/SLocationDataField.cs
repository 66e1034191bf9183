/*
 * Packs a location into a fixed 14-byte wire field and reads it back. SetValue(ISLocation) scales
 * the location into integers, and ToBuffer writes them at the offsets in Offsets, byte-reversing
 * each multi-byte value. SetValue(byte[]) reverses the same slices to read them back, and GetValue
 * turns the integers into a new SLocation. The layout is latitude (4 bytes at 0), longitude (4 at
 * 4), speed (1 at 8), heading (1 at 9) and timestamp (4 at 10).
 */
using System;
using SOLRINEX.Framework.Protocol.Base.Interface.Exceptions;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.Message.Field;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Message.Field
{
    class SLocationDataField : AbstractMessageField
    {
        public const string NAME = "SLocationData";
        // field size in bytes
        public const int SIZE = 14;

        public int Latitude { get; private set; }
        public int Longitude { get; private set; }
        public byte Speed { get; private set; }
        public byte Heading { get; private set; }
        public int Timestamp { get; private set; }

        /// <summary>
        /// Heading is sent halved to fit in a byte. For example, 270 degrees is sent as 135 and
        /// read back as 270, and 271 also comes back as 270 because 135.5 truncates to 135.
        /// </summary>
        private const double HeadingDivider = 2.0;
        /// <summary>
        /// Latitude and longitude travel as millionths of a degree: 45.123456 becomes 45123456 and
        /// divides back to 45.123456. The int cast truncates toward zero rather than rounding.
        /// </summary>
        private const double LatLonMultiplier = 1000000;

        public override int Size
        {
            get
            {
                return SIZE;
            }
        }

        public SLocationDataField(IFieldInfo fldinfo)
            : base(fldinfo)
        {
        }

        public SLocationDataField(string sName)
            : base(sName, 14)
        {
        }

        /// <summary>
        /// A null location leaves every value at zero, which GetValue reads as 0,0 with speed 0,
        /// heading 0 and a MinValue timestamp.
        /// </summary>
        public SLocationDataField(string sName, ISLocation location)
            : base(sName, 14)
        {
            if (location != null)
                SetValue(location);
        }

        public override object GetValue()
        {
            return new SLocation
            {
                Latitude = ((double)Latitude) / LatLonMultiplier,
                Longitude = ((double)Longitude) / LatLonMultiplier,
                SpeedKmh = Speed,
                Heading = (UInt16)(Heading * HeadingDivider),
                Timestamp = Timestamp == 0 ? DateTime.MinValue : UnixTimeStampField.ConvertFromUnixTimestamp(Timestamp)
            };
        }

        public void SetValue(ISLocation location)
        {
            Heading = (byte)(location.Heading / HeadingDivider);
            Latitude = (int)(location.Latitude * LatLonMultiplier);
            Longitude = (int)(location.Longitude * LatLonMultiplier);
            // SpeedKmh is cut to one byte, so only speeds from 0 to 255 km/h carry over intact.
            Speed = (byte)(location.SpeedKmh);
            // A MinValue timestamp leaves Timestamp unchanged (zero for a new field), and GetValue
            // maps zero back to MinValue.
            if (location.Timestamp > DateTime.MinValue)
                Timestamp = UnixTimeStampField.ConvertToUnixTimestamp(location.Timestamp);
        }

        /// <summary>
        /// Sets the value.
        /// </summary>
        /// <param name="byarrValue">The Byte array value.</param>
        public override void SetValue(byte[] byarrValue)
        {
            if (byarrValue == null)
                throw new ArgumentNullException("byarrValue");
            if (byarrValue.Length != SIZE)
                throw new ArgumentOutOfRangeException("byarrValue", String.Format("Buffer length must be: {0} bytes.", SIZE));

            // Each 4-byte slice is reversed before BitConverter reads it, undoing the reversal
            // ToBuffer applies. A buffer produced by ToBuffer therefore reads back to the same
            // values.
            this.Latitude = BitConverter.ToInt32(ReversedSubArray(byarrValue, 0, 4), 0);
            this.Longitude = BitConverter.ToInt32(ReversedSubArray(byarrValue, 4, 4), 0);
            this.Speed = byarrValue[8];
            this.Heading = byarrValue[9];
            this.Timestamp = BitConverter.ToInt32(ReversedSubArray(byarrValue, 10, 4), 0);
        }

        private static byte[] ReversedSubArray(byte[] byArr, int startIndex, int length)
        {
            var ret = new byte[length];
            Array.Copy(byArr, startIndex, ret, 0, length);
            Array.Reverse(ret);
            return ret;
        }

        /// <summary>
        /// Prepares buffer from field.
        /// </summary>
        /// <returns></returns>
        public override byte[] ToBuffer()
        {
            var ret = new byte[SIZE];
            PlaceInBuffer(ref ret, BitConverter.GetBytes(Latitude), Offsets.Latitude);
            PlaceInBuffer(ref ret, BitConverter.GetBytes(Longitude), Offsets.Longitude);
            PlaceInBuffer(ref ret, Speed, Offsets.Speed);
            PlaceInBuffer(ref ret, Heading, Offsets.Heading);
            PlaceInBuffer(ref ret, BitConverter.GetBytes(Timestamp), Offsets.Timestamp);
            return ret;
        }

        private static void PlaceInBuffer(ref byte[] buffer, byte value, Offsets offset)
        {
            PlaceInBuffer(ref buffer, new[] { value }, offset);
        }

        private static void PlaceInBuffer(ref byte[] buffer, byte[] value, Offsets offset)
        {
            // Reverses the passed array in place. The callers pass fresh arrays from
            // BitConverter.GetBytes or the one-byte wrapper, and a one-byte array stays unchanged.
            Array.Reverse(value);
            Array.Copy(value, 0, buffer, (int)offset, value.Length);
        }

        /// <summary>
        /// These are the byte offsets into the 14-byte buffer. The gaps between them match the
        /// sizes written at each offset: 4, 4, 1, 1 and 4.
        /// </summary>
        private enum Offsets : int
        {
            Latitude = 0,
            Longitude = 4,
            Speed = 8,
            Heading = 9,
            Timestamp = 10,
        }
    }
}
