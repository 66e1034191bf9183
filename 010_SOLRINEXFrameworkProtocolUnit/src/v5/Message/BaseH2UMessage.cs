/*
 * Base for v5 host-to-unit messages: adds the Header, DataLength and Command fields in that order,
 * with a header of "#DS" when building and empty fields when parsing, and declares a six-byte
 * envelope. Its checksum is the XOR of every buffer byte except the last. Through isComplete,
 * subclasses either let the base constructor serialize at once, or add their own fields first and
 * serialize themselves. The XML form is a root element with header, command, data length, unit id
 * and type attributes, of which ReadXml reads back the first four.
 */
using System.Xml;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Factory;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.H2U;
using SOLRINEX.Framework.Protocol.Unit.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Message
{
    /// <summary>
    /// 	<para>v5 specific H2U message.</para>
    /// </summary>
    public abstract class BaseH2UMessage : BaseDirectedMessage, IH2UMessage
    {
        #region CheckSum Handling

        protected override byte GetCheckSum()
        {
            // Seeds with the first byte and XORs up to but excluding the last, the checksum slot;
            // for bytes 0x01, 0x02, 0x04 followed by the slot the result is 0x07. A one-byte
            // buffer returns that byte.
            byte newChecksumValue = Buffer[0];
            for (int i = 1; i < Buffer.Length - 1; i++)
            {
                newChecksumValue ^= Buffer[i];
            }
            return newChecksumValue;
        }

        #endregion

        #region Constructors 

        /// <summary>
        /// Bytes outside the data part; feeds ValidateDataLength through the base constructor and
        /// is added to ConstantSize.
        /// </summary>
        private const int UNIT_BASE_H2U_ENVELOPE_SIZE = 6;

        protected BaseH2UMessage(IBaseUnitCommand cmd, short dataLength, uint uiUnitId = 0, bool isComplete = false)
            : base(cmd, UNIT_BASE_H2U_ENVELOPE_SIZE, uiUnitId)
        {
            AddField(new HeaderField("#DS"));
            AddField(new LengthField(dataLength));
            AddField(new CommandField(cmd.Id));
            // Only messages without extra fields pass true, since the first FieldsToBuffer also
            // appends the checksum field.
            if (isComplete) FieldsToBuffer();
        }

        protected BaseH2UMessage(IBaseUnitCommand cmd, byte[] msgBuffer, uint uiUnitId = 0, bool isComplete = false)
            : base(cmd, UNIT_BASE_H2U_ENVELOPE_SIZE, msgBuffer)
        {
            // The unit id comes from the caller, not from the fields read out of the buffer below.
            UnitId = uiUnitId;

            AddField(new HeaderField());
            AddField(new LengthField());
            AddField(new CommandField());
            // The fields start empty and are filled from the buffer by BufferToFields, either here
            // or in the subclass constructor.
            if (isComplete) BufferToFields();
        }

        #endregion

        #region Overrides

        public override int ConstantSize
        {
            get
            {
                return base.ConstantSize + UNIT_BASE_H2U_ENVELOPE_SIZE;
            }
        }

        public override void ReadXml(XmlReader reader)
        {
            // The Parse calls throw if an attribute is missing or not a number, leaving the
            // properties set before it already changed.
            reader.ReadToElement(ROOT_ELEMENT_NAME);

            VersionPrefix = reader.GetAttribute("Header");
            CommandId = byte.Parse(reader.GetAttribute("Command"));
            DataLength = short.Parse(reader.GetAttribute("DataLength"));

            UnitId = uint.Parse(reader.GetAttribute(Fields.UnitId.Name));
        }

        public override void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement(ROOT_ELEMENT_NAME); //MESSAGE
            writer.WriteAttributeString("Header", VersionPrefix);
            writer.WriteAttributeString("Command", CommandId.ToString());
            writer.WriteAttributeString("DataLength", DataLength.ToString());

            writer.WriteAttributeString(Fields.UnitId.Name, UnitId.ToString());
            // MessageTypeId and MessageType are written for readers of the XML; ReadXml does not
            // read them back.
            writer.WriteAttributeString(Fields.MessageTypeId.Name, MessageTypeId.ToString());
            writer.WriteAttributeString(Fields.MessageType.Name, MessageType);

            writer.WriteEndElement(); //MESSAGE
        }

        #endregion
    }
}
