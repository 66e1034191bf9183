/*
 * Base for unit-to-host messages whose payload is a single byte named Data, placed after the
 * envelope fields. Construction either stores the byte and serializes, or registers an empty field
 * and parses it from a buffer. The Data setter reserializes after each change.
 */
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.v4.Message;
using SOLRINEX.Framework.Protocol.Unit.v4.Message.Field;


namespace SOLRINEX.Framework.Protocol.Unit.v4.Messages.U2H
{
    public abstract class U2HAbstractDataMessage : BaseU2HMessage
    {
        public const string DATA_FIELD_NAME = "Data";

        /// <summary>
        /// The length handed to the envelope is the command's DataLength, not derived from the
        /// one-byte payload.
        /// </summary>
        protected U2HAbstractDataMessage(IBaseUnitCommand cmd, uint uiUnitId, byte byteData)
            : base (uiUnitId, cmd, cmd.DataLength)
        {
            AddField(new UnitMessageFieldByte(DATA_FIELD_NAME, byteData));

            FieldsToBuffer();
        }

        protected U2HAbstractDataMessage(IBaseUnitCommand cmd, byte[] bytarDataMessage) :
            base(cmd, bytarDataMessage)
        {
            // Registered before BufferToFields so the byte after the envelope is read into it.
            AddField(new UnitMessageFieldByte(DATA_FIELD_NAME));

            BufferToFields();
        }

        #region Data Accessors
        protected byte Data
        {
            get { return (byte)this[DATA_FIELD_NAME].GetValue(); }
            set
            {
                ((UnitMessageFieldByte)this[DATA_FIELD_NAME]).SetValue(value);
                FieldsToBuffer();
            }
        }
        #endregion
    }
}
