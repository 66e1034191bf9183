/*
 * Represents a unit message whose only payload is one install-status byte, built either from a
 * unit id and a status or by parsing raw bytes. Three getters expose single bits of that byte as
 * flags, and XML adds an element named after the command that holds the status as an attribute.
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
	public class U2HEndInstallationMessage : BaseU2HMessage, IU2HEndInstallationMessage
	{
		#region Constats
		private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.EndInstallation.Command;
		/// <summary>
		/// Payload size that ConstantSize adds to base.ConstantSize: the status field's size plus
		/// one.
		/// </summary>
		private static readonly int UNIT_U2H_END_INSTALLATION_MESSAGE_SIZE = InstallStatus.Size + 1;
		#endregion

		#region Constructors

		#region Empty Ctor
		public U2HEndInstallationMessage()
			: this(0, // Unit Id
					0 // Install Status
					)
		{
		}
		#endregion

		public U2HEndInstallationMessage(uint uiUnitId, byte byteStatus)
			: base(COMMAND, COMMAND.DataLength, uiUnitId, false)
		{
			AddField(new UnitMessageFieldByte(InstallStatus.Name, byteStatus));

			FieldsToBuffer();
		}

		#region bytes Ctor

		public U2HEndInstallationMessage(byte[] bytarEndInstallMessage)
			: base(COMMAND, bytarEndInstallMessage, false)
		{
			AddField(new UnitMessageFieldByte(InstallStatus.Name));
			
			BufferToFields();
		}

		#endregion
		#endregion

		#region Properties

		public byte Status
		{
			get { return (byte)this[InstallStatus.Name].GetValue(); }
			// The setter is private, so only ReadXml changes Status after construction; it
			// re-serializes the buffer.
			private set 
			{
				((UnitMessageFieldByte)this[InstallStatus.Name]).SetValue((byte)value); 
				FieldsToBuffer();
			}
		}

		/// <summary>
		/// These read bits 0, 1 and 2 of Status; for example, 0x05 makes CalibrationButtonPressed
		/// and AckFromServer true and FixedOnSatellite false. Higher bits are ignored.
		/// </summary>
		public bool CalibrationButtonPressed { get { return (Status & 0x01) == 0x01; } }
		public bool FixedOnSatellite { get { return (Status & 0x02) == 0x02; } }
		public bool AckFromServer { get { return (Status & 0x04) == 0x04; } }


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
			// byte.Parse throws on a missing attribute, on non-numeric text, or on a value outside
			// 0 to 255.
			Status = byte.Parse(reader.GetAttribute(InstallStatus.Name));
		}

		public override void WriteXml(XmlWriter writer)
		{
			base.WriteXml(writer);

			writer.WriteStartElement(COMMAND.Name);

			writer.WriteAttributeString(InstallStatus.Name, ((byte)Status).ToString());

			writer.WriteEndElement();
		}

		#endregion
	}
}
