/*
 * Represents a unit-to-host message holding one byte, which is stored in the ButtonPressed field
 * and exposed as Result. It is either built from a unit id and that byte or parsed from bytes. Its
 * XML form is one element named after the command, with that byte as an attribute.
 */
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v57.Message;
using SOLRINEX.Framework.Protocol.Unit.v57.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v57.Messages.U2H;

namespace SOLRINEX.Framework.Protocol.Unit.v57.Messages.U2H
{
	public class U2HButtonPressedMessage : BaseU2HMessage,IU2HPostProblemMessage
	{
		private static readonly IBaseUnitCommand COMMAND= U2HMessages.Messages.ButtonPressed.Command;
		/// <summary>
		/// Fixed size beyond the base message: the field size plus one. ConstantSize adds it to the
		/// base size.
		/// </summary>
		private static readonly int UNIT_U2H_BUTTON_PRESSED_MESSAGE_SIZE = SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.ButtonPressed.Size + 1;

		/// <summary>
		/// Default constructor
		/// </summary>
		public U2HButtonPressedMessage() : this(0, 0) { /*Empty*/  }

		/// <summary>
		/// The data length comes from COMMAND.DataLength, not from the size constant above.
		/// </summary>
		public U2HButtonPressedMessage(uint uiUnitId, byte byteResults) : base(COMMAND, COMMAND.DataLength, uiUnitId,false)
		{
			AddField(new UnitMessageFieldByte(SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.ButtonPressed.Name, byteResults));
			FieldsToBuffer();
		}

		public U2HButtonPressedMessage(byte[] bytarButtonPressedMessage) : base(COMMAND, bytarButtonPressedMessage, false)
		{
			AddField(new UnitMessageFieldByte(SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.ButtonPressed.Name));
			BufferToFields();
		}

		public byte Result
		{
			get { return (byte)this[SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.ButtonPressed.Name].GetValue(); }
			private set
			{
				((UnitMessageFieldByte)this[SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.ButtonPressed.Name]).SetValue(value);
				FieldsToBuffer();
			}
		}

		public override int ConstantSize
		{
			get { return base.ConstantSize + UNIT_U2H_BUTTON_PRESSED_MESSAGE_SIZE; }
		}

		public override void ReadXml(System.Xml.XmlReader reader)
		{
			base.ReadXml(reader);
			reader.ReadToElement(COMMAND.Name);
			// Assigns through the private setter, so FieldsToBuffer runs. byte.Parse throws on a
			// missing attribute or on a value outside 0 to 255.
			Result = byte.Parse(reader.GetAttribute(SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.ButtonPressed.Name));
		}

		public override void WriteXml(System.Xml.XmlWriter writer)
		{
			base.WriteXml(writer);
			writer.WriteStartElement(COMMAND.Name);
			writer.WriteAttributeString(SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.ButtonPressed.Name, Result.ToString());
			writer.WriteEndElement();
		}
	}
}
