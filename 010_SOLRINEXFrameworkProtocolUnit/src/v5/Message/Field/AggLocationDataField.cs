/*
 * Holds one aggregated GPS sample as five single bytes: signed latitude and longitude gaps,
 * unsigned speed and heading, and a signed time gap. Values come in from an IAggregatedLocation or
 * from a 5-byte buffer and are kept in the five properties. They leave again either as a new
 * AggregatedLocation from GetValue or as a 5-byte buffer from ToBuffer, in the byte order given by
 * Offsets.
 */
using System;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Message.Field
{
    internal class AggLocationDataField : AbstractMessageField
    {
        public const string NAME = "AggLocationData";
        public const int SIZE = 5;

        /// <summary>
        /// Byte position of each value in the 5-byte buffer. ToBuffer writes through these
        /// positions, but SetValue(byte[]) reads the same positions by literal index, so both must
        /// change together.
        /// </summary>
        private enum Offsets
        {
            LatGap = 0,
            LonGap = 1,
            Speed = 2,
            Heading = 3,
            TimeGap = 4
        }
        public sbyte latGap { get; private set; }
        public sbyte lonGap { get; private set; }
        public byte speed { get; private set; }
        public byte heading { get; private set; }
        public sbyte timeGap { get; private set; }

        public override int Size
        {
            get { return SIZE; }
        }

        public AggLocationDataField(IFieldInfo fldinfo)
            : base(fldinfo)
        {
        }

        public AggLocationDataField(string sName)
            : base(sName, SIZE)
        {
        }
        
        /// <summary>
        /// A null location leaves all five values at zero.
        /// </summary>
        public AggLocationDataField(string sName, IAggregatedLocation location)
            : base(sName, SIZE)
        {
            if (location != null)
                SetValue(location);
        }

        public override object GetValue()
        {
            return new AggregatedLocation
            {
                LatGap = latGap,
                LonGap = lonGap,
                Speed = speed,
                Heading = heading,
                TimeGap = timeGap
            };
        }
        #region Overrides
        /// <summary>
        /// Heading and speed arrive as ushort and are cast to byte, so only 0 to 255 keep their
        /// value; in the default unchecked context 300 becomes 44. Heading is stored as given here,
        /// without the halving the anchor field applies.
        /// </summary>
        public void SetValue(IAggregatedLocation location)
        {
                heading = (byte)(location.Heading);
                latGap = location.LatGap;
                lonGap = location.LonGap;
                speed = (byte)location.Speed;
                timeGap = (sbyte)location.TimeGap;
        }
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
            // Bytes 0, 1 and 4 are reinterpreted as signed, so 0xFF reads as -1 and 0x80 as -128,
            // while bytes 2 and 3 stay unsigned.
            latGap = (sbyte)byarrValue[0];
            lonGap = (sbyte)byarrValue[1];
            speed = byarrValue[2];
            heading = byarrValue[3];
            timeGap = (sbyte)byarrValue[4];
        }

        private static byte[] ReversedSubArray(byte[] byArr, int startIndex, int length)
        {
            var buffer = new byte[length];
            Array.Copy(byArr, startIndex, buffer, 0, length);
            Array.Reverse(buffer);
            return buffer;
        }
        #endregion

        public override byte[] ToBuffer()
        {
            var buffer = new byte[SIZE];          
            // Signed gaps are cast back to byte, so -1 is written as 0xFF, mirroring the reads in
            // SetValue(byte[]).
            PlaceInBuffer(ref buffer, (byte)latGap ,Offsets.LatGap);
            PlaceInBuffer(ref buffer, (byte)lonGap ,Offsets.LonGap);
            PlaceInBuffer(ref buffer, speed ,Offsets.Speed);
            PlaceInBuffer(ref buffer, heading, Offsets.Heading);
            PlaceInBuffer(ref buffer, (byte)timeGap, Offsets.TimeGap);

            return buffer;
        }

        private static void PlaceInBuffer(ref byte[] buffer, byte value, Offsets offset)
        {
            PlaceInBuffer(ref buffer, new[] { value }, offset);
        }

        /// <summary>
        /// Reverses before copying; for the one-byte arrays this class passes, the byte is left as
        /// it is.
        /// </summary>
        private static void PlaceInBuffer(ref byte[] buffer, byte[] value, Offsets offset)
        {
            Array.Reverse(value);
            Array.Copy(value, 0, buffer, (int)offset, value.Length);
        }
    }
}
