/*
 * Models the unit-to-host post-problem message, whose only payload is one result byte held in a
 * named field and mirrored in the message buffer. One constructor builds the field from a value
 * and encodes it with FieldsToBuffer. The byte[] constructor registers an empty field and fills it
 * with BufferToFields. The flag properties and BatteryPower decode bits of that byte on every
 * read. The XML methods round-trip the byte as an attribute of an element named after the command.
 */
using System.Xml;
using System.Xml.Serialization;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v57.Message;
using SOLRINEX.Framework.Protocol.Unit.v57.Message.Field;
using Fields = SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields;

// ReSharper disable once CheckNamespace
namespace SOLRINEX.Framework.Protocol.Unit.v57.Messages.U2H
{
	public class U2HPostProblemMessage : BaseU2HMessage, IU2HPostProblemMessage
	{
		private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.PostProblem.Command;
		/// <summary>
		/// Added to the base ConstantSize to give the fixed length of this message type.
		/// </summary>
		private static readonly int UNIT_U2H_POST_PROBLEM_MESSAGE_SIZE = Fields.ProblemResults.Size + 1; // sizeof(BYTE)

		public U2HPostProblemMessage()
			: this(0, 0)
		{
		}

		public U2HPostProblemMessage(uint uiUnitId, byte byteResults)
			: base(COMMAND, COMMAND.DataLength, uiUnitId, false)
		{
			AddField(new UnitMessageFieldByte(Fields.ProblemResults.Name, byteResults));
			FieldsToBuffer();
		}

		public U2HPostProblemMessage(byte[] bytarPostProblemMessage)
			: base(COMMAND, bytarPostProblemMessage, false)
		{
			AddField(new UnitMessageFieldByte(Fields.ProblemResults.Name));
			BufferToFields();
		}

		public byte Result
		{
			get { return (byte) this[Fields.ProblemResults.Name].GetValue(); }
			// Private so the byte changes only through ReadXml, and every change re-encodes the
			// buffer.
			private set
			{
				((UnitMessageFieldByte) this[Fields.ProblemResults.Name]).SetValue(value);
				FieldsToBuffer();
			}
		}

		public bool TreeCS
		{
			// The low four bits are independent flags: Result 0x35 (0011 0101) sets TreeCS and
			// FirstTimePowerUp and clears Parameters and Installation.
			get { return (Result & 0x01) == (byte) 0x01; }
		}

		public bool Parameters
		{
			get { return (Result & 0x02) == (byte) 0x02; }
		}

		public bool FirstTimePowerUp
		{
			get { return (Result & 0x04) == (byte) 0x04; }
		}

		public bool Installation
		{
			get { return (Result & 0x08) == (byte) 0x08; }
		}

		public byte BatteryPower
		{
			// The upper nibble is shifted down, so 0x35 gives 3 and the range is 0 to 15.
			get { return (byte) (Result >> 4); }
		}

		public override int ConstantSize
		{
			get { return base.ConstantSize + UNIT_U2H_POST_PROBLEM_MESSAGE_SIZE; }
		}

		public override void ReadXml(XmlReader reader)
		{
			base.ReadXml(reader);
			reader.ReadToElement(COMMAND.Name);
			// Assigning through Result rebuilds the buffer; byte.Parse throws if the attribute is
			// missing or is outside 0 to 255.
			Result = byte.Parse(reader.GetAttribute(Fields.ProblemResults.Name));
		}

		public override void WriteXml(XmlWriter writer)
		{
			base.WriteXml(writer);
			writer.WriteStartElement(COMMAND.Name);
			writer.WriteAttributeString(Fields.ProblemResults.Name, Result.ToString());
			writer.WriteEndElement();
		}
	}
}
