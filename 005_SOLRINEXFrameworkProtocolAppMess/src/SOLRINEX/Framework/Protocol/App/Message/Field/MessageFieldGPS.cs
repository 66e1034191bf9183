using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Base.Message;
using SOLRINEX.Framework.Protocol.Base.Message.Field;

namespace SOLRINEX.Framework.Protocol.App.Message.Field
{
    /// <summary>
    /// A GPS sample held as its fixed-size buffer (Fields.GPS.Size bytes); a field built without a
    /// sample holds zeros.
    /// </summary>
    public class MessageFieldGPS : MessageFieldBuffer
    {
        public MessageFieldGPS(string sName, IGPSInfo gpsInfo)
            : base(sName, (int)Fields.GPS.Size)
        {
            if (gpsInfo != null)
            {
                SetValue(gpsInfo);
            }
        }

        /// <summary>
        /// Builds a new GPS sample from the field bytes on each call.
        /// </summary>
        public override object GetValue()
        {
            return new GPSInfo((byte[])base.GetValue());
        }

        public void SetValue(IGPSInfo gpsInfo)
        {
            base.SetValue(gpsInfo.Buffer);
        }
    }
}
