/*
 * Defines a host-to-unit message that carries a single byte value, LightsTestByte. A message is
 * built in one of two ways: from a unit id and a value, where the field is filled and then written
 * into the raw buffer, or from a received buffer, where an empty field is registered and then
 * filled from the buffer. The property setter rewrites the buffer so the field and the bytes stay
 * in step. The XML form holds the base message followed by one element, named after the command,
 * with the byte as an attribute.
 */
using System.Xml;
using System.Xml.Serialization;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.H2U;
using SOLRINEX.Framework.Protocol.Unit.v5.Message;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;
using static SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields;
using MessageFields = SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.H2U
{
    public class H2UDisplayTestMessage : BaseH2UMessage, IH2UDisplayTestMessage
    {
        /// <summary>
        /// Shared by every instance; it supplies the data length to the base constructor and the
        /// element name used in XML.
        /// </summary>
        private static readonly IBaseUnitCommand COMMAND = H2UMessages.Messages.DisplayTest.Command;


        /// <summary>
        /// Returns the message type ID
        /// </summary>
        /// <returns>Message type ID</returns>
        public static int GetMessageTypeId()
        {
            return H2UMessages.Messages.DisplayTest.MessageTypeId;
        }

        /// <summary>
        /// Returns the message type name
        /// </summary>
        /// <returns>Message type name</returns>
        public static string GetMessageTypeName()
        {
            return H2UMessages.Messages.DisplayTest.MessageTypeName;
        }

        public H2UDisplayTestMessage() : this(0, 0)
        {
        }


        /// <summary>
        /// The field has to be added before FieldsToBuffer, or there is nothing to serialize into
        /// the buffer.
        /// </summary>
        public H2UDisplayTestMessage(uint uiUnitId, byte lightsTestByte) : base(COMMAND, COMMAND.DataLength, uiUnitId)
        {
            AddField(new UnitMessageFieldByte(MessageFields.LightsTestByte.Name, lightsTestByte));
            FieldsToBuffer();
        }

        public H2UDisplayTestMessage(byte[] msgBuffer) : base(COMMAND, msgBuffer)
        {
            // The field is registered without a value so that BufferToFields has a slot to decode
            // the received bytes into.
            AddField(new UnitMessageFieldByte(MessageFields.LightsTestByte.Name));
            BufferToFields();
        }

        public byte LightsTestByte
        {
            get { return (byte)this[MessageFields.LightsTestByte.Name].GetValue(); }
            // FieldsToBuffer runs after every change, so the raw buffer always matches the field
            // value.
            set { ((UnitMessageFieldByte)this[MessageFields.LightsTestByte.Name]).SetValue(value); FieldsToBuffer(); } 
        }

        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);

            // Moves the reader onto the element that WriteXml emits, so the attribute lookup reads
            // from that element.
            reader.ReadToElement(COMMAND.Name);

            // byte.Parse throws if the attribute is missing or lies outside 0–255.
            LightsTestByte = byte.Parse(reader.GetAttribute(MessageFields.LightsTestByte.Name));
        }
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);

            writer.WriteStartElement(COMMAND.Name);
            writer.WriteAttributeString(MessageFields.LightsTestByte.Name, LightsTestByte.ToString());
            writer.WriteEndElement();
        }
    }
}
