/*
 * Holds a maneuver threshold (enter speed, exit speed, duration in milliseconds) as a fixed-size
 * buffer field: the constructors and SetValue store an MnvThreshold's Buffer, and GetValue
 * rebuilds an MnvThreshold from the stored bytes.
 */
using System;
using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Maneuver;
using SOLRINEX.Framework.Protocol.App.Messages.Unit.Maneuver;

using SOLRINEX.Framework.Protocol.Base.Message.Field;

namespace SOLRINEX.Framework.Protocol.App.Message.Field
{
    class MessageFieldMnvThreshold : MessageFieldBuffer
    {
        /// <summary>
        /// Produces a field whose threshold has zero speeds and zero duration.
        /// </summary>
        public MessageFieldMnvThreshold()
            : this((short)0, (short)0, 0) { }

        public MessageFieldMnvThreshold(short shEnterSpeed, short shExitSpeed, int iDurationMSec)
            : base(Fields.MnvThreshold.Name, (int)Fields.MnvThreshold.Size)
        {
            // The threshold object does the encoding, so this field depends on its Buffer layout.
            MnvThreshold mnvThreshold = new MnvThreshold(shEnterSpeed, shExitSpeed, iDurationMSec);

            base.SetValue(mnvThreshold.Buffer);

        }

        public MessageFieldMnvThreshold(string sName, byte[] bytarBuffer) : base(sName, bytarBuffer, 0) { }

        override public object GetValue()
        {
            // Builds a new MnvThreshold on every call.
            return new MnvThreshold(ToBuffer());
        }

        public void SetValue(IMnvThreshold mnvTheshold)
        {
            base.SetValue(mnvTheshold.Buffer);
        }

    }
}
