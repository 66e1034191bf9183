#region Using

using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.H2U;
using System;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Message;
using SOLRINEX.Framework.Protocol.Unit.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v57.Message.Field;

#endregion

namespace SOLRINEX.Framework.Protocol.Unit.v57.Message
{
    /// <summary>
    /// Host-to-unit frame: a "#DS" header, a length field, a command byte, optional data, and then
    /// the checksum.
    /// </summary>
    public abstract class BaseH2UMessage : BaseDirectedMessage, IH2UMessage
    {
        #region Const

        /// <summary>
        /// The Unit Message H2U envelope size in bytes
        /// (used to calculate data length, since there is a length field in Unit messages)
        /// </summary>
        private const int UNIT_BASE_H2U_ENVELOPE_SIZE = 6;

        public const string ROOT_ELEMENT_NAME = "V5.H2U";

        #endregion

        #region Calculate Checksum

        /// <summary>
        /// XOR of every byte except the last. For example, the bytes 0x23 ^ 0x44 ^ 0x53 give 0x34,
        /// so the last byte stores 0x34. This assumes Buffer has at least one byte.
        /// </summary>
        protected override byte GetCheckSum()
        {
            // b[0] ^ b[1] ^ ... ^ b[n-2]
            byte checksum = Buffer[0];
            for (int i = 1; i < Buffer.Length - 1; i++)
            {
                checksum ^= Buffer[i];
            }
            return checksum;
        }

        #endregion

        #region C'tor

        /// <summary>
        /// A Constructor for putting all the field values for a message
        /// </summary>
        protected BaseH2UMessage(
            IBaseUnitCommand cmd, short dataLength, uint uiUnitId, bool isComplete) :
            base(cmd, UNIT_BASE_H2U_ENVELOPE_SIZE, uiUnitId)
        {
            // Field order sets the byte layout: header, then length, then command. Subclass data
            // fields follow, and the checksum is appended last.
            AddField(new HeaderField("#DS"));
            AddField(new LengthField(dataLength));
            AddField(new CommandField(cmd.Id));
            // Subclasses that carry data pass false, so that they can add their fields before the
            // buffer is built. Building earlier would leave the data fields and the checksum out
            // of place.
            if (isComplete)
            {
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// A Constructor for analysis of a buffer of bytes. after calling this C'tor the message fields will be available to the user
        /// </summary>
        /// <param name="msgBuffer">the buffer to parse</param>
        protected BaseH2UMessage(
            IBaseUnitCommand cmd, byte[] msgBuffer, uint uiUnitId, bool isComplete) :
            base(cmd, UNIT_BASE_H2U_ENVELOPE_SIZE, msgBuffer)
        {
            UnitId = uiUnitId;
            AddField(new HeaderField());
            AddField(new LengthField());
            AddField(new CommandField());

            // Parsing is delayed for the same reason. Every field must be registered before
            // BufferToFields maps the bytes onto them.
            if (isComplete)
            {
                BufferToFields();
            }
        }

        #endregion

        #region Properties

        public override int ConstantSize
        {
            get { return base.ConstantSize + UNIT_BASE_H2U_ENVELOPE_SIZE; }
        }

        #endregion

        #region Xml

        public override void ReadXml(System.Xml.XmlReader reader)
        {
            // Reads the attributes back under the same names that WriteXml writes. MessageTypeId
            // and MessageType are written but not read.
            reader.ReadToElement(ROOT_ELEMENT_NAME);
            VersionPrefix = reader.GetAttribute("Header");
            CommandId = byte.Parse(reader.GetAttribute("Command"));
            DataLength = short.Parse(reader.GetAttribute("DataLength"));
            UnitId = uint.Parse(reader.GetAttribute(Fields.UnitId.Name));
        }

        // must be the same as here:   ReadXml
        public override void WriteXml(System.Xml.XmlWriter writer)
        {
            writer.WriteStartElement(ROOT_ELEMENT_NAME);
            writer.WriteAttributeString("Header", VersionPrefix);
            writer.WriteAttributeString("Command", CommandId.ToString());
            writer.WriteAttributeString("DataLength", DataLength.ToString());
            writer.WriteAttributeString(Fields.UnitId.Name, UnitId.ToString());
            writer.WriteAttributeString(Fields.MessageTypeId.Name, MessageTypeId.ToString());
            writer.WriteAttributeString(Fields.MessageType.Name, MessageType);

            writer.WriteEndElement();
        }

        #endregion
    }
}
