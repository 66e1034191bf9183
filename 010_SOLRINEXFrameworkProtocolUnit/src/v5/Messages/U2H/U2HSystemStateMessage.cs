/*
 * Holds a one-byte system state that a unit reports. Both constructors create the single state
 * field. The value constructor encodes it with FieldsToBuffer, and the byte-array constructor
 * decodes it from received bytes with BufferToFields. The state round-trips through XML as one
 * attribute of the element named after the command.
 */
using System.Xml;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v5.Commands;
using SOLRINEX.Framework.Protocol.Unit.v5.Message;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Message.Field;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H {
    public class U2HSystemStateMessage : BaseU2HMessage, IU2HSystemStateMessage {
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.SystemState.Command;
        /// <summary>
        /// The state byte plus the additional-info field, added to base.ConstantSize by
        /// ConstantSize.
        /// </summary>
        private static readonly int UNIT_U2H_SYSTEM_STATE_MESSAGE_SIZE = Message.Fields.SystemState.Size + AdditionalInfoField.FieldSize;

        /// <summary>
        /// Unit id 0 and state 0, which ReadXml later replaces.
        /// </summary>
        public U2HSystemStateMessage() : this (0, 0) {
        }

        /// <summary>
        /// Adds the state field with its value and encodes the buffer immediately.
        /// </summary>
        public U2HSystemStateMessage(uint uiUnitId, byte byteState) : base(COMMAND, COMMAND.DataLength, uiUnitId) {
            AddField(new UnitMessageFieldByte(Message.Fields.SystemState.Name, byteState));
            FieldsToBuffer();
        }

        /// <summary>
        /// Creates the state field empty, then BufferToFields decodes it from the bytes given to
        /// the base.
        /// </summary>
        public U2HSystemStateMessage(byte[] bytarSystemStateMessage) : base (COMMAND, bytarSystemStateMessage) {
            AddField(new UnitMessageFieldByte(Message.Fields.SystemState.Name));
            BufferToFields();
        }

        /// <summary>
        /// The private setter writes the field and re-encodes the buffer; only ReadXml calls it.
        /// </summary>
        public byte SystemState {
            get { return (byte)this[Message.Fields.SystemState.Name].GetValue(); }
            private set 
            {
                ((UnitMessageFieldByte)this[Message.Fields.SystemState.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public override int ConstantSize
        {
            get { return base.ConstantSize + UNIT_U2H_SYSTEM_STATE_MESSAGE_SIZE; }
        }

        /// <summary>
        /// Mirrors WriteXml's order. byte.Parse throws if the attribute is missing or outside 0 to
        /// 255.
        /// </summary>
        public override void ReadXml(XmlReader reader) {
            base.ReadXml(reader);
            reader.ReadToElement(COMMAND.Name);

            SystemState = byte.Parse(reader.GetAttribute(Message.Fields.SystemState.Name));
        }

        public override void WriteXml(XmlWriter writer) {
            base.WriteXml(writer);
            writer.WriteStartElement(COMMAND.Name);

            writer.WriteAttributeString(Message.Fields.SystemState.Name, SystemState.ToString());
            writer.WriteEndElement();
        }
    }
}
