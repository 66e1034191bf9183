/*
 * Carries one timestamp after the host-to-unit envelope. The message is either built from a unit
 * id and a time, or parsed from a received buffer. Both constructors add the timestamp field after
 * the base fields and then sync the buffer and fields once.
 */
using System;
using SOLRINEX.Framework.Protocol.Base.Interface.Exceptions;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.H2U;
using SOLRINEX.Framework.Protocol.Unit.v4.Commands;
using SOLRINEX.Framework.Protocol.Unit.v4.Message;
using SOLRINEX.Framework.Protocol.Unit.v4.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v4.Message.Param;
using SOLRINEX.Framework.Protocol.Unit.v4.Messages;


namespace SOLRINEX.Framework.Protocol.Unit.v4.Messages.H2U
{
    public class H2USetRTCMessage : BaseH2UMessage, IH2USetRTCMessage
    {
        private static readonly IBaseUnitCommand COMMAND = H2UMessages.Messages.SetRTC.Command;

        public H2USetRTCMessage() : this(0, DateTime.Now) { }

        public H2USetRTCMessage(UInt32 uiUnitId, DateTime dtTime) : base(COMMAND, (byte)COMMAND.DataLength, uiUnitId)
        {
            AddField(new TimeStampField(dtTime));

            // Serializing only after the timestamp field is added means the buffer covers the
            // whole message, not just the envelope.
            FieldsToBuffer();
        }

        public H2USetRTCMessage(byte[] msgBuffer) : base(COMMAND, msgBuffer)
        {
            AddField(new TimeStampField("TimeStamp"));

            // The field must be registered before BufferToFields, or its bytes would not be read
            // into it.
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
                // Rewrites the buffer so it matches the changed field.
                FieldsToBuffer();
            }
        }
    }
}
