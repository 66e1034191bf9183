/*
 * Stores a date and time as twelve uppercase hex characters, two for each part: year minus 2000,
 * month, day, hour, minute and second. DateToString builds that text for the constructors and
 * setters, GetValue parses it back into a DateTime, and IsValid checks the parsed year against the
 * local clock. A byte buffer is taken as ASCII text as it stands, so it must already hold this hex
 * form.
 */
using System;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v4.Message.Field;
using System.Text;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message.Field;

namespace SOLRINEX.Framework.Protocol.Unit.v4.Message.Field
{
    public class TimeStampField : UnitMessageFieldString,
        ITimeStampField
    {
        #region Constructor

        public TimeStampField(DateTime dtTimeStamp) : this("TimeStamp", dtTimeStamp)
        {

        }

        public TimeStampField(string sFieldName = "TimeStamp")
            : this(sFieldName, DateTime.MinValue)
        {

        }


        public TimeStampField(string sFieldName, DateTime dtTimeStamp)
            : base(sFieldName, SIZE, DateToString(dtTimeStamp))
        {
        }

        #endregion
        #region Class Methods

        public override object GetValue()
        {
            try
            {
                string sDate = (string)base.GetValue();
                // Each two-character pair is read as a hex byte, which reverses DateToString; the
                // first pair is offset by 2000 to give the full year.
                int iYear = Convert.ToByte(sDate.Substring(0, 2), 16) + 2000;
                byte byMon = Convert.ToByte(sDate.Substring(2, 2), 16);
                byte byDay = Convert.ToByte(sDate.Substring(4, 2), 16);
                byte byHour = Convert.ToByte(sDate.Substring(6, 2), 16);
                byte byMin = Convert.ToByte(sDate.Substring(8, 2), 16);
                byte bySec = Convert.ToByte(sDate.Substring(10, 2), 16);
                return new DateTime(iYear, byMon, byDay, byHour, byMin, bySec);
            }
            catch (Exception)
            {
                // Any parse failure, such as text that is too short or a month of 0, returns
                // DateTime.MinValue instead of throwing.
                return DateTime.MinValue;
            }
        }


        public void SetValue(DateTime dtValue)
        {
            base.SetValue(DateToString(dtValue), false);
        }


        public override void SetValue(byte[] byarrValue)
        {
            try
            {
                base.SetValue(BufferToDate(byarrValue), false);
            }
            catch (Exception)
            {
                // If decoding throws, for example on a null array, the field falls back to the
                // encoding of DateTime.MinValue, "000101000000", and GetValue reads that as 1
                // January 2000.
                base.SetValue(DateToString(DateTime.MinValue), false);
            }
        }
        public bool IsValid
        {
            get {
                DateTime dateTime = (DateTime)GetValue();
                // This is true only for the current or previous calendar year by the local clock,
                // so a MinValue result from a failed parse counts as invalid.
                return dateTime.Year == DateTime.Now.Year ||
                       dateTime.Year == DateTime.Now.Year - 1;
            }
        }

        #endregion
        #region Constants

        public const string NAME = "TimeStamp";

        public void SetDate(DateTime dt)
        {
            base.SetValue(DateToString(dt),false);
        }

        private static string DateToString(DateTime dtDateTime)
        {
            int iYr = dtDateTime.Year - 2000;
            // Years before 2000, including DateTime.MinValue, are clamped to 0, so they read back
            // as the year 2000.
            if (iYr < 0)
                iYr = 0;
            // Example: 2023-05-17 14:30:09 gives the parts 23, 5, 17, 14, 30 and 9, which are
            // written as "1705110E1E09".
            return string.Format("{0:X2}{1:X2}{2:X2}{3:X2}{4:X2}{5:X2}", iYr, dtDateTime.Month, dtDateTime.Day, dtDateTime.Hour, dtDateTime.Minute, dtDateTime.Second);
        }

        protected static string BufferToDate(byte[] bytarDate)
        {
            // The bytes become the field text directly, with no date parsing or checking at this
            // step.
            return ASCIIEncoding.ASCII.GetString(bytarDate);
        }

        public const short SIZE = 12;

        #endregion
    }
}
