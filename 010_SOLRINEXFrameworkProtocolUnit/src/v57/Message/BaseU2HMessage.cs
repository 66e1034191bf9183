/*
 * Builds and parses the unit-to-host message envelope: a header, a unit id, a length and a command
 * field, with a one-byte XOR checksum over the buffer. Derived message classes chain to one of the
 * two constructors, append their own fields after these four, and then convert fields to buffer or
 * buffer to fields once every field exists. The isComplete flag lets a class with no extra fields
 * do that conversion here instead. Property setters write the field and then re-serialize the
 * buffer, so the field and byte views stay in step. The XML methods read and write the envelope as
 * attributes of a V5.U2H element, which derived classes extend.
 */
using System;
using System.Diagnostics.Contracts;
using System.Xml;
using System.Xml.Serialization;
using SOLRINEX.Framework.Protocol.Base.Interface.Exceptions;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v57.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v57.Messages;


namespace SOLRINEX.Framework.Protocol.Unit.v57.Message
{
    public abstract class BaseU2HMessage : BaseDirectedMessage, IU2HMessage
    {
        public const int U2H_MESSAGE_ENVELOPE_SIZE = 10;

        public const string ROOT_ELEMENT_NAME = "V5.U2H";

        private byte m_msgCounter;

		/// <summary>
		/// XORs Buffer[0] through Buffer[Length - 2] and leaves the last byte out; for bytes 01 02
		/// 04 xx the result is 01^02^04 = 07. A one-byte buffer returns that byte unchanged, and an
		/// empty buffer throws on Buffer[0].
		/// </summary>
		protected override byte GetCheckSum()
		{
			int iSize = Buffer.Length - 1;

			byte bChecksum = Buffer[0];
			for (int i = 1; i < iSize; i++)
			{
				bChecksum ^= Buffer[i];
			}
			return bChecksum;
		}

		protected BaseU2HMessage(IBaseUnitCommand cmd, short dataLength, UInt32 uiUnitId,
            bool isComplete = false) :
            base(cmd, U2H_MESSAGE_ENVELOPE_SIZE, uiUnitId)
        {
            AddField(new HeaderField("#DS"));
            AddField(new UnitIdField(uiUnitId));
            AddField(new LengthField(dataLength));
            AddField(new CommandField(cmd.Id));

            if (isComplete)
            {
                FieldsToBuffer();
            }
        }

        protected BaseU2HMessage(IBaseUnitCommand cmd, byte[] msgBuffer,
            bool isComplete = false) :
            base(cmd, U2H_MESSAGE_ENVELOPE_SIZE, msgBuffer)
        {
            // ConstantSize is virtual, so in a derived object this compares against the derived
            // override, which already includes that class's static field sizes; a buffer that is
            // too short is rejected before any field is read.
            if (msgBuffer.Length < ConstantSize)
                throw new SOLRINEXProtocolException("Buffer length is too short", msgBuffer);

            AddField(new HeaderField());
            AddField(new UnitIdField());
            AddField(new LengthField());
            AddField(new CommandField());

            if (isComplete)
            {
                BufferToFields();
            }
        }

        #region IMessage interface implementation

        [XmlIgnore]
        public override UInt32 UnitId
        {
            get
            {
                return (UInt32)this["UnitID"].GetValue();
            }
            set
            {
                ((UnitIdField)this["UnitID"]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public override byte MsgCounter
        {
            get
            {
                // Zero marks the counter as not yet read, so a counter whose real value is zero is
                // extracted from the buffer again on each get.
                if (m_msgCounter == 0 && Buffer.Length > 0)
                {
                    m_msgCounter = BaseU2HMessages.ExtractMsgCounterStatic(Buffer);
                }
                return m_msgCounter;
            }
        }


        #endregion

        [XmlIgnore]
        public override int ConstantSize
        {
            get
            {
                return base.ConstantSize + U2H_MESSAGE_ENVELOPE_SIZE;
            }
        }

        #region IXmlSerializable interface implementation

        override public void ReadXml(XmlReader reader)
        {
            reader.ReadToElement(ROOT_ELEMENT_NAME);

            // Missing attributes make the Parse calls throw, and setting UnitId last re-serializes
            // the buffer through its setter.
            VersionPrefix = reader.GetAttribute("Header");
            CommandId = byte.Parse(reader.GetAttribute("Command"));
            DataLength = short.Parse(reader.GetAttribute("DataLength"));
            UnitId = uint.Parse(reader.GetAttribute("UnitID"));
        }

        override public void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement(ROOT_ELEMENT_NAME);

            writer.WriteAttributeString("Header", VersionPrefix);
            writer.WriteAttributeString("Command",CommandId.ToString());
            writer.WriteAttributeString("DataLength", DataLength.ToString());
            writer.WriteAttributeString("UnitID", UnitId.ToString());
            writer.WriteAttributeString(Fields.MessageTypeId.Name, MessageTypeId.ToString());
            writer.WriteAttributeString(Fields.MessageType.Name, MessageType);
            
            writer.WriteEndElement();
        }
        #endregion
    }
}
