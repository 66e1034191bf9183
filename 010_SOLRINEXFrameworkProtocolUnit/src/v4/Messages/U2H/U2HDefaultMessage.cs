using System;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v4.Message;
using SOLRINEX.Framework.Protocol.Unit.v4.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v4.Message.Param;
using SOLRINEX.Framework.Protocol.Unit.v4.Commands;


namespace SOLRINEX.Framework.Protocol.Unit.v4.Messages.U2H
{
    /// <summary>
    /// Base for unit-to-host messages whose data starts with a timestamp field named "TimeStamp".
    /// </summary>
    public abstract class U2HDefaultMessage : BaseU2HMessage, ITimeStampMessage
    {
        protected U2HDefaultMessage(UInt32 uiUnitId, IBaseUnitCommand cmd, short length, DateTime timepstamp)
            : base(uiUnitId, cmd, length)
        {
            // The timestamp is added after the envelope fields, so it lands first in the data
            // portion.
            AddField(new TimeStampField(timepstamp));

            FieldsToBuffer();
        }

        protected U2HDefaultMessage(IBaseUnitCommand cmd, byte[] msgBuffer) : base(cmd, msgBuffer)
        {
            AddField(new TimeStampField("TimeStamp"));

            BufferToFields();
        }

        /// <summary>
        /// Gets or sets the timestamp for this message.  It is expected to be kept in Universal Time,
        /// not local.
        /// </summary>
        public DateTime TimeStamp
        {
            get { return (DateTime)this["TimeStamp"].GetValue(); }
            set 
            {
                ((TimeStampField)this["TimeStamp"]).SetValue((DateTime)value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Returns TRUE if the timestamp is valid.  FALSE otherwise
        /// </summary>
        public bool IsValidTimeStamp
        {
            // IsValid comes from the field itself; the TimeStamp getter does not check it.
            get { return ((ITimeStampField)this["TimeStamp"]).IsValid; }
        }
    }
}
