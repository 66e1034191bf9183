/*
 * Encodes a date and time as six bytes: year minus 2000, month, day, hour, minute and second, and
 * decodes them back. Any decode failure yields DateTime.MinValue instead of an exception. IsValid
 * then asks Common.IsDateTimeValid about the stored value.
 */
using System;
using SOLRINEX.Framework.Protocol.Base.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message.Field;
using SOLRINEX.Framework.Utils;

namespace SOLRINEX.Framework.Protocol.Unit.v57.Message.Field
{
    public class TimeStampField : MessageFieldDate, ITimeStampField
    {
        public const string NAME = "TimeStamp";

        public const int SIZE = 6;

        public TimeStampField(DateTime dtTimeStamp) : this(NAME, dtTimeStamp)
        {
        }

        public TimeStampField(string sFieldName = NAME) : this(sFieldName, DateTime.MinValue)
        {
        }

        public TimeStampField(string sFieldName, DateTime dtTimeStamp) : base(sFieldName, dtTimeStamp, false)
        {
            // Overrides the size the base sets, so the field always spans six bytes.
            Size = SIZE;
        }

        /// <summary>
        /// BufferToDate already catches its own errors; this catch covers failures inside
        /// base.SetValue and also stores MinValue.
        /// </summary>
        public override void SetValue(byte[] byarrValue)
        {
            try
            {
                base.SetValue(BufferToDate(byarrValue));
            }
            catch (Exception)
            {
                base.SetValue(DateTime.MinValue);
            }
        }

        public bool IsValid
        {
            get
            {
                DateTime dt = (DateTime) GetValue();
                return Common.IsDateTimeValid(dt);
            }
        }

        /// <summary>
        /// Passing through bytes trims the value to whole seconds and to years 2000 to 2255. A year
        /// outside that range wraps: 1999 encodes as 255 and reads back as 2255.
        /// </summary>
        public void SetDate(DateTime dt)
        {
            SetValue(DateToBuffer(dt));
        }

        public override byte[] ToBuffer()
        {
            return DateToBuffer((DateTime) GetValue());
        }

        /// <summary>
        /// A null buffer, a too-short buffer or out-of-range values (such as month 13 or day 31 in
        /// a 30-day month) make the indexer or constructor throw, and the catch returns MinValue.
        /// </summary>
        protected static DateTime BufferToDate(byte[] bytarDate)
        {
            try
            {
                int year = bytarDate[0] + 2000;
                int month = bytarDate[1];
                int day = bytarDate[2];
                int hour = bytarDate[3];
                int min = bytarDate[4];
                int sec = bytarDate[5];

                return new DateTime(year, month, day, hour, min, sec);
            }
            catch (Exception)
            {
                return DateTime.MinValue;
            }
        }

        /// <summary>
        /// Each cast keeps the low eight bits. For example, year 2024 becomes 24, and
        /// DateTime.MinValue's year 1 becomes 49 (from −1999), so ToBuffer on an unset field gives
        /// year 2049.
        /// </summary>
        protected static byte[] DateToBuffer(DateTime dt)
        {
            return new[]
                   {
                       (byte) (dt.Year - 2000),
                       (byte) dt.Month,
                       (byte) dt.Day,
                       (byte) dt.Hour,
                       (byte) dt.Minute,
                       (byte) dt.Second
                   };
        }
    }
}
