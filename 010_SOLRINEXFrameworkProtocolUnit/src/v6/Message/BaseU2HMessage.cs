/*
 * Provides the shared envelope for v6 unit-to-host messages: header, unit id, data length and
 * command id fields, built either from values for sending or from a received byte buffer.
 * Subclasses pass isComplete as false, add their own body fields, and then call FieldsToBuffer or
 * BufferToFields themselves, so envelope and body are serialized or parsed in one pass. Setters
 * call FieldsToBuffer after changing a field so the byte buffer stays in step. The XML form is a
 * self-closed envelope element that subclasses follow with a sibling element of their own.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.v6.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v6.Messages.U2H;

namespace SOLRINEX.Framework.Protocol.Unit.v6.Message
{
    public abstract class BaseU2HMessage : BaseDirectedMessage, IU2HMessage
    {
        /// <summary>
        /// Extra bytes taken by the v6 envelope; ConstantSize adds this to the base size.
        /// </summary>
        public const int U2H_MESSAGE_ENVELOPE_SIZE = 10;
        public const string ROOT_ELEMENT_NAME = "V6.U2H";

        #region Base functions

        /// <summary>
        /// XORs every byte from index 0 up to, but not including, the last byte. A one-byte buffer
        /// returns that byte unchanged, and an empty buffer throws on Buffer[0].
        /// </summary>
        protected override byte GetCheckSum()
        {
            int length = Buffer.Length - 1;
            byte checksum = Buffer[0];
            for (int i = 1; i < length; i++)
                checksum ^= Buffer[i];

            return checksum;
        }

        #endregion

        #region CONSTRUCTORS
        protected BaseU2HMessage(IBaseUnitCommand cmd, short dataLength, uint uiUnitId, bool isComplete = false)
            : base(cmd, U2H_MESSAGE_ENVELOPE_SIZE, uiUnitId)
        {
            // Field order here is header, unit id, length, command; subclass body fields are
            // appended after these four.
            AddField(new HeaderField("#DS"));
            AddField(new UnitIdField(uiUnitId));
            AddField(new LengthField(dataLength));
            AddField(new CommandField(cmd.Id));
            
            // Only serialize now if no body fields will follow; otherwise the subclass calls
            // FieldsToBuffer once it has added them.
            if (isComplete) FieldsToBuffer();
        }

        protected BaseU2HMessage(IBaseUnitCommand cmd, byte[] msgBuffer, bool isComplete = false)
            : base(cmd, U2H_MESSAGE_ENVELOPE_SIZE, msgBuffer)
        {
            // Empty fields are filled from msgBuffer by BufferToFields, either here or in the
            // subclass after its body fields are added.
            AddField(new HeaderField());
            AddField(new UnitIdField());
            AddField(new LengthField());
            AddField(new CommandField());

            if (isComplete) BufferToFields();
        }
        #endregion

        #region Properties

        public override uint UnitId 
        {
            get
            {
                // The cast unboxes, so the field's GetValue must return a boxed uint.
                return (uint)this["UnitID"].GetValue();
            }

            set
            {
                ((UnitIdField)this["UnitID"]).SetValue(value);
                // Rebuilds the byte buffer so it matches the new unit id.
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Gets the constant size of the message. I.e. size of all non-variable portion of the message.
        /// </summary>
        public override int ConstantSize
        {
            get
            {
                return base.ConstantSize + U2H_MESSAGE_ENVELOPE_SIZE;
            }
        }

        #endregion

        #region Read/Write xml

        public override void ReadXml(XmlReader reader)
        {
            // Reads only the envelope attributes; the UnitId setter also rebuilds the buffer. A
            // missing attribute makes the Parse calls throw.
            reader.ReadToElement(ROOT_ELEMENT_NAME);
            VersionPrefix = reader.GetAttribute("Header");
            CommandId = byte.Parse(reader.GetAttribute("Command"));
            DataLength = short.Parse(reader.GetAttribute("DataLength"));
            UnitId = uint.Parse(reader.GetAttribute("UnitID"));
        }

        public override void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement(ROOT_ELEMENT_NAME);
            writer.WriteAttributeString("Header", VersionPrefix);
            writer.WriteAttributeString("Command", CommandId.ToString());
            writer.WriteAttributeString("DataLength", DataLength.ToString());
            writer.WriteAttributeString("UnitID", UnitId.ToString());
            writer.WriteAttributeString(Fields.MessageTypeId.Name, MessageTypeId.ToString());
            writer.WriteAttributeString(Fields.MessageType.Name, MessageType);
            // Closes the envelope element, so a subclass's body element is written as its next
            // sibling.
            writer.WriteEndElement();
        }

        #endregion

    }
}
