/*
 * Base for version 6 host-to-unit messages. Each message starts with three envelope fields: a
 * "#DS" header, a data length and a command id. The value constructor fills those fields, and the
 * buffer constructor adds empty ones to be parsed from received bytes. In both, isComplete
 * converts between fields and bytes at once; pass false when a subclass still has payload fields
 * to append. XML output puts the envelope in attributes of a single root element.
 */
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.H2U;
using System.Xml;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v6.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;


namespace SOLRINEX.Framework.Protocol.Unit.v6.Message
{
    public abstract class BaseH2UMessage : BaseDirectedMessage, IH2UMessage
	{
		/// <summary>
		/// Envelope bytes passed to the base and added to ConstantSize.
		/// </summary>
		private const int UNIT_BASE_H2U_ENVELOPE_SIZE = 6;

		public const string ROOT_ELEMENT_NAME = "V6.H2U";






		#region BaseUnitMessage and BaseDirectedUnitMessage Implementation

		protected override byte GetCheckSum()
		{
			// XOR of every byte but the last, starting from byte 0. For example, bytes 0x23, 0x44,
			// 0x10 plus one more give 0x23^0x44=0x67, then 0x67^0x10=0x77. An empty buffer throws
			// at index 0.
			var bChecksum = Buffer[0];
			for (var i = 1; i < Buffer.Length - 1; i++)
				bChecksum = (byte)(bChecksum ^ Buffer[i]);

			return bChecksum;
		}

		protected BaseH2UMessage(IBaseUnitCommand cmd, short dataLength, uint uiUnitId = 0, bool isComplete = false)
            : base(cmd, UNIT_BASE_H2U_ENVELOPE_SIZE, uiUnitId)
		{
            AddField(new HeaderField("#DS"));
            AddField(new LengthField(dataLength));
		    AddField(new CommandField(cmd.Id));

            // Subclasses with payload pass false here and call FieldsToBuffer once their own
            // fields are added.
            if (isComplete)
                FieldsToBuffer();
		}

        protected BaseH2UMessage(IBaseUnitCommand cmd, byte[] msgBuffer, uint uiUnitId = 0, bool isComplete = false)
            : base(cmd, UNIT_BASE_H2U_ENVELOPE_SIZE, msgBuffer)
        {
            UnitId = uiUnitId;

            // Same order as the value constructor, so both paths describe one layout.
            AddField(new HeaderField());
            AddField(new LengthField());
            AddField(new CommandField());

            if (isComplete)
                BufferToFields();
        }

		public override int ConstantSize { get { return base.ConstantSize + UNIT_BASE_H2U_ENVELOPE_SIZE; } }

	    public override void ReadXml(XmlReader reader)
		{
		    reader.ReadToElement(ROOT_ELEMENT_NAME);
			VersionPrefix = reader.GetAttribute("Header");
			CommandId = byte.Parse(reader.GetAttribute("Command"));
			DataLength = short.Parse(reader.GetAttribute("DataLength"));
			UnitId = uint.Parse(reader.GetAttribute(Fields.UnitId.Name));
		}

		public override void WriteXml(XmlWriter writer)
		{
		    writer.WriteStartElement(ROOT_ELEMENT_NAME);

			writer.WriteAttributeString("Header", VersionPrefix);
			writer.WriteAttributeString("Command", CommandId.ToString());
			writer.WriteAttributeString("DataLength", DataLength.ToString());
			writer.WriteAttributeString(Fields.UnitId.Name, UnitId.ToString());
			// ReadXml does not read these two attributes back.
			writer.WriteAttributeString(Fields.MessageTypeId.Name, MessageTypeId.ToString());
			writer.WriteAttributeString(Fields.MessageType.Name, MessageType);

		    // The root closes here, so a subclass writes its command element after it as a
		    // sibling, and its ReadXml must look for that element separately.
		    writer.WriteEndElement();
		}

		#endregion BaseUnitMessage and BaseDirectedUnitMessage Implementation
	}
}
