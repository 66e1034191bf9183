/*
 * Defines a unit-to-host message that carries a single byte, exposed as Result. It is built either
 * from a unit id and a byte, where the field is filled and then serialized, or from a received
 * buffer, where an empty field is registered and then decoded. ConstantSize adds the field and one
 * type-ID byte to the base envelope. The XML form holds the base content plus one element named
 * after the command, with the byte as an attribute.
 */
using System.Xml;
using System.Xml.Serialization;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v5.Message;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;
using static SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H
{
    public class U2HButtonPressedMessage : BaseU2HMessage, IU2HPostProblemMessage
    {
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.ButtonPressed.Command;
        /// <summary>
        /// This is added to base.ConstantSize in ConstantSize, which gives the field's size plus
        /// one type-ID byte on top of the envelope.
        /// </summary>
        private static readonly int UNIT_U2H_BUTTON_PRESSED_MESSAGE_SIZE = ButtonPressed.Size + 1; // 1 - type ID

        public U2HButtonPressedMessage() : this(0, 0)
        {
        }

        public U2HButtonPressedMessage(uint uiUnitId, byte byteResults) : base(COMMAND, COMMAND.DataLength, uiUnitId)
        {
            AddField(new UnitMessageFieldByte(ButtonPressed.Name, byteResults));
            FieldsToBuffer();
        }

        public U2HButtonPressedMessage(byte[] bytarButtonPressedMessage) : base(COMMAND, bytarButtonPressedMessage)
        {
            // The empty field has to exist before BufferToFields so that the decoded byte has a
            // place to land.
            AddField(new UnitMessageFieldByte(ButtonPressed.Name));
            BufferToFields();
        }

        public byte Result
        {
            get { return (byte)this[ButtonPressed.Name].GetValue(); }
            // The setter is private and only ReadXml uses it; it re-serializes the buffer after
            // the field changes.
            private set { ((UnitMessageFieldByte)(this[ButtonPressed.Name])).SetValue(value); FieldsToBuffer(); }
        }

        /// <summary>
        /// Returns the constant message size - message envelope plus constants
        /// </summary>
        /// <returns>Constant message size</returns>
        public override int ConstantSize
        {
            get
            {
                return base.ConstantSize + UNIT_U2H_BUTTON_PRESSED_MESSAGE_SIZE;
            }
        }

        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);

            reader.ReadToElement(COMMAND.Name);

            // Throws if the attribute is missing or is not a value in 0–255.
            Result = byte.Parse(reader.GetAttribute(ButtonPressed.Name));
        }
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);

            writer.WriteStartElement(COMMAND.Name);
            writer.WriteAttributeString(ButtonPressed.Name, Result.ToString());
            writer.WriteEndElement();
        }
    }
}
