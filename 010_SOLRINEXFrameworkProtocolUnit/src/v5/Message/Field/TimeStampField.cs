/*
 * Holds a DateTime as a six-byte field: year minus 2000, then month, day, hour, minute and second,
 * one byte each. DateToBuffer and BufferToDate are the two halves of that encoding. SetDate runs a
 * date through both, so it drops sub-second parts. ToBuffer re-encodes the stored value on each
 * call, and bytes that do not form a date are stored as DateTime.MinValue instead of raising.
 */
using System;
using SOLRINEX.Framework.Protocol.Base.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message.Field;
using System.Xml.Serialization;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Message.Field
{
    public class TimeStampField : MessageFieldDate, ITimeStampField
    {
        public const string NAME = "TimeStamp";
        public const int SIZE = 6;
        public const string FieldName = NAME;
        public const int FieldSize = SIZE;

        public TimeStampField(DateTime dtTimeStamp)
            : this(NAME, dtTimeStamp)
        {
        }

        public TimeStampField(string sFieldName = "TimeStamp")
            : this(sFieldName, DateTime.MinValue)
        {
        }

        public TimeStampField(string sFieldName, DateTime dtTimeStamp)
            : base(sFieldName, dtTimeStamp, false)
        {
            // Overrides whatever size the base set, so the declared size matches the six bytes
            // ToBuffer returns.
            Size = SIZE;
        }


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
            // Judged against the local clock when read: only a stored year equal to the current
            // year or the one before passes, so a MinValue left by a failed parse never does.
            get { return ((DateTime) GetValue()).Year == DateTime.Now.Year || ((DateTime) GetValue()).Year == DateTime.Now.Year-1; }
        }

        public void SetDate(DateTime dt)
        {
            SetValue(DateToBuffer(dt));
        }

        public override byte[] ToBuffer()
        {
            return DateToBuffer((DateTime) GetValue());
        }

        protected static DateTime BufferToDate(byte[] bytarDate)
        {
            try
            {
                // The first byte is an offset from 2000, so only years 2000 to 2255 can be
                // decoded.
                int year = bytarDate[0] + 2000, month = bytarDate[1], day = bytarDate[2];
                int hour = bytarDate[3], min = bytarDate[4], sec = bytarDate[5];

                return new DateTime(year, month, day, hour, min, sec);
            }
            catch (Exception)
            {
                // A null or short array, or a byte out of range for its part such as month 0 or
                // hour 24, ends here.
                return DateTime.MinValue;
            }
        }

        protected static byte[] DateToBuffer(DateTime dt)
        {
            return new byte[]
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
