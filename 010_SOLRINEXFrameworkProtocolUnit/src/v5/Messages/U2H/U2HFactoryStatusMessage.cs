/*
 * Represents a unit message whose payload is one 16-bit factory status word, built either from a
 * unit id and a value or by parsing raw bytes. Nine getters each test one bit of that word. XML
 * adds an element named after the command with the word as an attribute.
 */
using System.Xml;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v5.Message;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;

using static SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H
{
	public class U2HFactoryStatusMessage : BaseU2HMessage, IU2HFactoryStatusMessage
	{
		#region Constats
		private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.FactoryStatus.Command;
		/// <summary>
		/// Payload size that ConstantSize adds: FactoryStatus.Size plus one.
		/// </summary>
		private static readonly int UNIT_U2H_END_INSTALLATION_MESSAGE_SIZE = FactoryStatus.Size + 1;
		#endregion

		#region Constructors

		#region Empty Ctor
		public U2HFactoryStatusMessage()
			: this(0, // Unit Id
					0 // Factory Status
					)
		{
		}
		#endregion

		public U2HFactoryStatusMessage(uint uiUnitId, short shData)
			: base(COMMAND, COMMAND.DataLength, uiUnitId, false)
		{
			AddField(new UnitMessageFieldShort(FactoryStatus.Name, shData));

			FieldsToBuffer();
		}

		#region bytes Ctor

		public U2HFactoryStatusMessage(byte[] bytarFactoryStatusMessage)
			: base(COMMAND, bytarFactoryStatusMessage, false)
		{
			AddField(new UnitMessageFieldShort(FactoryStatus.Name));
			
			BufferToFields();
		}

		#endregion
		#endregion

		#region Properties

		public short Status
		{
			get { return (short)this[FactoryStatus.Name].GetValue(); }
			// The setter is private; ReadXml is its only caller here, and it re-serializes the
			// buffer after writing the field.
			private set 
			{
				((UnitMessageFieldShort)this[FactoryStatus.Name]).SetValue((short)value); 
				FieldsToBuffer();
			}
		}

		/// <summary>
		/// Bits 0 through 8 of Status, one getter each; for example, 0x0141 sets EEPROM, Button1
		/// and Button3 and clears the rest. Bits 9 to 15 are never read.
		/// </summary>
		public bool EEPROM { get { return (Status & 0x0001) == 0x0001; } }
		public bool Flash { get { return (Status & 0x0002) == 0x0002; } }
		public bool Dallas { get { return (Status & 0x0004) == 0x0004; } }
		public bool Accelerometer { get { return (Status & 0x0008) == 0x0008; } }
		public bool Modem { get { return (Status & 0x0010) == 0x0010; } }
		public bool GPS { get { return (Status & 0x0020) == 0x0020; } }
		public bool Button1 { get { return (Status & 0x0040) == 0x0040; } }
		public bool Button2 { get { return (Status & 0x0080) == 0x0080; } }
		public bool Button3 { get { return (Status & 0x0100) == 0x0100; } }

		#endregion

		public override int ConstantSize
		{
			get
			{
				return base.ConstantSize + UNIT_U2H_END_INSTALLATION_MESSAGE_SIZE;
			}
		}

		#region ReadWriteXml

		public override void ReadXml(XmlReader reader)
		{
			base.ReadXml(reader);
			reader.ReadToElement(COMMAND.Name);
			// short.Parse accepts only -32768 to 32767, and a larger value such as 40000 throws
			// OverflowException. A word with bit 15 set therefore round-trips as the negative
			// number that WriteXml produces.
			Status = short.Parse(reader.GetAttribute(FactoryStatus.Name));
		}

		public override void WriteXml(XmlWriter writer)
		{
			base.WriteXml(writer);

			writer.WriteStartElement(COMMAND.Name);

			writer.WriteAttributeString(FactoryStatus.Name, ((short)Status).ToString());

			writer.WriteEndElement();
		}

		#endregion
	}
}
