/*
 * Packs a position fix into a 16-byte big-endian block and unpacks it again. SetValue(ILocation)
 * scales the doubles into the raw integer properties, and ToBuffer writes those properties at the
 * positions in Offsets. SetValue(byte[]) reads them back, and GetValue scales them into a new
 * Location. The raw properties are the only state and are shared by all four paths; satellite
 * count and precision are not carried.
 */
using System;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.Message.Field;

namespace SOLRINEX.Framework.Protocol.Unit.v57.Message.Field
{
    public class LocationDataField : AbstractMessageField
    {
        public const string NAME = "LocationData";
        /// <summary>
        /// Matches the layout: the timestamp starts at offset 12 and takes 4 bytes, ending at 16.
        /// </summary>
        public const int SIZE = 16;

        /// <summary>
        /// Heading is stored halved in one byte. For example, 271 degrees becomes 135.5, is
        /// truncated to 135, and reads back as 270, so odd headings lose one degree.
        /// </summary>
        private const double HeadingDivider = 2.0;
        /// <summary>
        /// Distance is kept in tenths of a kilometre in two bytes. For example, 12.34 km becomes
        /// 123 and reads back as 12.3; the largest value is 6553.5 km.
        /// </summary>
        private const double DistanceDivider = 10.0;
        /// <summary>
        /// Coordinates become whole millionths of a degree. For example, 32.5 becomes 32500000
        /// (0x01EFE920), written as bytes 01 EF E9 20; 180 degrees gives 180000000, which is within
        /// int range.
        /// </summary>
        private const int LatLonMultiplier = 1000000;

		/// <summary>
		/// Byte positions within the block. Speed and heading take one byte each at 8 and 9,
		/// distance takes two bytes at 10, and latitude, longitude and timestamp take four bytes
		/// each.
		/// </summary>
		enum Offsets
		{
			Latitude = 0,
			Longitude = 4,
			Speed = 8,
			Heading = 9,
			Distance = 10,
			Timestamp = 12
		}

        public override int Size
        {
            get { return SIZE; }
        }

        public int Latitude { get; private set; }

        public int Longitude { get; private set; }

        public byte Speed { get; private set; }

        public UInt16 Distance { get; private set; }

        public byte Heading { get; private set; }

        public int Timestamp { get; private set; }

        public LocationDataField(IFieldInfo fldinfo) : base(fldinfo)
        {
        }

        public LocationDataField(string sName) : base(sName, SIZE)
        {
        }

        /// <summary>
        /// A null location leaves every raw value at zero, which GetValue turns into a zero fix
        /// with no time.
        /// </summary>
        public LocationDataField(string sName, ILocation location) : base(sName, SIZE)
        {
            if(location != null)
                SetValue(location);
        }

        /// <summary>
        /// Builds a new Location on each call. NumSats and Hdop are always 0 because the block has
        /// no room for them, and a raw timestamp of 0 maps to DateTime.MinValue instead of the Unix
        /// epoch.
        /// </summary>
        public override object GetValue()
        {
            return new Location()
                   {
                       Latitude = Latitude / (double)LatLonMultiplier,
                       Longitude = Longitude / (double) LatLonMultiplier,
                       DistanceKm = Distance / DistanceDivider,
                       SpeedKmh = Speed,
                       Heading = (ushort)(Heading * HeadingDivider),
                       NumSats = 0,
                       Hdop = 0,
					   Timestamp = Timestamp == 0 ? DateTime.MinValue : UnixTimeStampField.ConvertFromUnixTimestamp(Timestamp),
                   };
        }

        /// <summary>
        /// The casts truncate toward zero, so 89.9 km/h is stored as speed 89.
        /// </summary>
        public void SetValue(ILocation location)
        {
            Distance = (UInt16) (location.DistanceKm*DistanceDivider);
            Heading = (byte) (location.Heading/HeadingDivider);
            Latitude = (int) (location.Latitude * LatLonMultiplier);
            Longitude = (int) (location.Longitude * LatLonMultiplier);
            Speed = (byte) location.SpeedKmh;
            // A MinValue timestamp skips the conversion and leaves whatever Timestamp already
            // held, which is zero on a new field.
            if (location.Timestamp > DateTime.MinValue)
            {
                Timestamp = UnixTimeStampField.ConvertToUnixTimestamp(location.Timestamp);
            }
        }

        /// <summary>
        /// Reverses each multi-byte slice before BitConverter, which reads in the machine's byte
        /// order; on a little-endian host this turns the block's big-endian bytes into the right
        /// integers.
        /// </summary>
        public override void SetValue(byte[] byarrValue)
        {
            if (byarrValue == null)
                throw new ArgumentNullException("byarrValue");

            // Only an exact 16-byte buffer is accepted; shorter or longer input throws before any
            // property changes.
            if (byarrValue.Length != SIZE)
                throw new ArgumentOutOfRangeException("byarrValue", String.Format("Buffer length must be: {0} bytes.", SIZE));

			Latitude = BitConverter.ToInt32(ReversedSubArray(byarrValue, (int)Offsets.Latitude, 4), 0);
			Longitude = BitConverter.ToInt32(ReversedSubArray(byarrValue, (int)Offsets.Longitude, 4), 0);
            Speed = byarrValue[(int)Offsets.Speed];
            Distance = BitConverter.ToUInt16(ReversedSubArray(byarrValue, (int)Offsets.Distance, 2), 0);
            Heading = byarrValue[(int)Offsets.Heading];
			Timestamp = BitConverter.ToInt32(ReversedSubArray(byarrValue, (int)Offsets.Timestamp, 4), 0);
        }

        /// <summary>
        /// Copies the slice before reversing it, so the caller's buffer stays unchanged.
        /// </summary>
        private static byte[] ReversedSubArray(byte[] byArr, int startIndex, int length)
        {
            byte[] reversedArr = new byte[length];
            Array.Copy(byArr, startIndex, reversedArr, 0, length);
            Array.Reverse(reversedArr);
            return reversedArr;
        }

        /// <summary>
        /// Mirrors SetValue(byte[]): each value's BitConverter bytes are reversed and copied to its
        /// offset, giving the same big-endian layout.
        /// </summary>
        public override byte[] ToBuffer()
        {
            byte[] byarrBuffer = new byte[SIZE];

			PlaceInBuffer(ref byarrBuffer, BitConverter.GetBytes(Latitude), Offsets.Latitude);
			PlaceInBuffer(ref byarrBuffer, BitConverter.GetBytes(Longitude), Offsets.Longitude);
            PlaceInBuffer(ref byarrBuffer, Speed, Offsets.Speed);
			PlaceInBuffer(ref byarrBuffer, BitConverter.GetBytes(Distance), Offsets.Distance);
            PlaceInBuffer(ref byarrBuffer, Heading, Offsets.Heading);
			PlaceInBuffer(ref byarrBuffer, BitConverter.GetBytes(Timestamp), Offsets.Timestamp);

            return byarrBuffer;
        }

        private static void PlaceInBuffer(ref byte[] buffer, byte value, Offsets offset)
        {
            // Wraps the byte in a one-element array; reversing that array changes nothing.
            PlaceInBuffer(ref buffer, new []{value}, offset);
        }

        /// <summary>
        /// Reverses value in place, which only touches the new arrays that every caller passes in.
        /// </summary>
        private static void PlaceInBuffer(ref byte[] buffer, byte[] value, Offsets offset)
        {
            Array.Reverse(value);
            Array.Copy((Array)value, 0, (Array)buffer, (int)offset, value.Length);
        }
    }
}
