/*
 * Converts a date field to and from its wire form: four bytes holding the seconds since 1970-01-01
 * UTC, most significant byte first. SetValue(byte[]) reverses a copy of the bytes, reads them as a
 * uint and turns the seconds into a DateTime. ToBuffer runs the same steps backwards. Zero and
 * DateTime.MinValue map onto each other in both directions.
 */
using System;
using SOLRINEX.Framework.Protocol.Base.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message.Field;
using SOLRINEX.Framework.Utils;

namespace SOLRINEX.Framework.Protocol.Unit.Message.Field
{
    /// <summary>
    /// A time stamp sent as the seconds since 1970-01-01 UTC in 4 big-endian bytes. Zero stands for
    /// no time (DateTime.MinValue).
    /// </summary>
    public class UnixTimeStampField : MessageFieldDate, ITimeStampField
    {
        public const string NAME = "TimeStamp";
        public const int SIZE = 4;

        private static readonly DateTime UNIX_EPOCH = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        public UnixTimeStampField(DateTime dtTimeStamp)
            : this(NAME, dtTimeStamp)
        {
        }

        public UnixTimeStampField(string sFieldName = NAME)
            : this(sFieldName, DateTime.MinValue)
        {
        }

        public UnixTimeStampField(string sFieldName, DateTime dtTimeStamp)
            : base(sFieldName, dtTimeStamp, true)
        {
            // Fixes the field at four bytes, the width ToBuffer writes and SetValue reads.
            Size = SIZE;
        }

        public bool IsValid
        {
            get { return Common.IsDateTimeValid((DateTime)GetValue()); }
        }

        public void SetDate(DateTime dt)
        {
            SetValue(dt);
        }

        public override void SetValue(byte[] byarrValue)
        {
            // The clone keeps Array.Reverse from reordering the caller's array. The reversal puts
            // the wire's big-endian bytes into the order BitConverter reads on a little-endian
            // host.
            var buf = (byte[])byarrValue.Clone();
            Array.Reverse(buf);
            SetValue(ConvertFromUnixTimestamp(BitConverter.ToUInt32(buf, 0)));
        }

        public override byte[] ToBuffer()
        {
            // Example: 1970-01-02 00:00 UTC gives 86400 seconds, written as 00 01 51 80.
            byte[] buf = BitConverter.GetBytes((uint)ConvertToUnixTimestamp((DateTime)GetValue()));
            Array.Reverse(buf);
            return buf;
        }

        /// <summary>
        /// Seconds since 1970-01-01 UTC; DateTime.MinValue (no time) gives 0.
        /// </summary>
        public static int ConvertToUnixTimestamp(DateTime dt)
        {
            if (dt == DateTime.MinValue)
                return 0;
            // Local times are shifted to UTC first; Utc and Unspecified times are taken as UTC
            // already.
            DateTime dtUtc = dt.Kind == DateTimeKind.Local ? dt.ToUniversalTime() : dt;
            return (int)(dtUtc - UNIX_EPOCH).TotalSeconds;
        }

        /// <summary>
        /// 0 gives DateTime.MinValue (no time); other values a UTC time.
        /// </summary>
        public static DateTime ConvertFromUnixTimestamp(long lSeconds)
        {
            if (lSeconds == 0)
                return DateTime.MinValue;
            return UNIX_EPOCH.AddSeconds(lSeconds);
        }
    }
}
