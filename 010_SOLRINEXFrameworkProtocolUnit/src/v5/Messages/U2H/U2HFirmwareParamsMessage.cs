/*
 * Builds and parses a generic-command message whose payload is a 32-bit start address followed by
 * a 16-bit firmware version. The value constructor always stores FirmwareStartAddr and takes only
 * the version from the caller. The byte constructor adds the same two fields in the same order and
 * reads them from the buffer. Both properties re-serialize when set, and XML adds a FirmwareParams
 * element with both values as attributes.
 */
using System;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;

using SOLRINEX.Framework.Protocol.Unit.v5.Commands;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;
using static SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H
{
	public class U2HFirmwareParamsMessage : U2HGenericCommandMessage, IU2HFirmwareParamsMessage
	{
		#region Constants

		private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.FirmwareParams.Command;

		private const U2HGenericCommandStructureType STRUCTURE_TYPE = U2HGenericCommandStructureType.FirmwareParams;
		/// <summary>
		/// Written into every message built by the value constructor; callers cannot pass a
		/// different address.
		/// </summary>
		private const int FirmwareStartAddr = 0x5000FC0F;

		private const string FIRMWARE_VERSION_FIELD_NAME = "FirmwareVersion";
		private const string FIRMWARE_START_ADDRESS_FIELD_NAME = "StartAddress";

		#endregion

		#region Constructors

		#region Empty Ctor
		public U2HFirmwareParamsMessage()
			: this(0,        // Unit Id
					0,       // Control Bit
					0,       // Message Number
					0,       // Session Number
					DateTime.Now, // Date Time
					0)        // Firmware Version
		{ }
		#endregion

		public U2HFirmwareParamsMessage(uint uiUnitId, byte byControlBit, byte byMsgNumber, UInt16 ushSessionNumber, DateTime dtTimeStamp,
										  Int16 shFirmwareVersion)
			: base(COMMAND, uiUnitId, byControlBit, byMsgNumber, ushSessionNumber, dtTimeStamp, STRUCTURE_TYPE)
		{
			// The address comes before the version; this order sets where each value sits after
			// the header, and the bytes constructor repeats it.
			AddField(new UnitMessageFieldInt(FIRMWARE_START_ADDRESS_FIELD_NAME, FirmwareStartAddr));
			AddField(new UnitMessageFieldShort(FIRMWARE_VERSION_FIELD_NAME, shFirmwareVersion));

			FieldsToBuffer();
		}

		#region bytes Ctor

		public U2HFirmwareParamsMessage(byte[] bytarFirmwareParamsMessage)
			: base(COMMAND, bytarFirmwareParamsMessage)
		{
			AddField(new UnitMessageFieldInt(FIRMWARE_START_ADDRESS_FIELD_NAME));
			AddField(new UnitMessageFieldShort(FIRMWARE_VERSION_FIELD_NAME));

			BufferToFields();
		}

		#endregion
		#endregion

		#region Properties

		public short FirmwareVersion
		{
			get { return (short)this[FIRMWARE_VERSION_FIELD_NAME].GetValue(); }
			// The setters are private and used only by ReadXml.
			private set
			{
				((UnitMessageFieldShort)this[FIRMWARE_VERSION_FIELD_NAME]).SetValue(value);
				FieldsToBuffer();
			}
		}
		public int FirmwareStartAddress
		{
			get { return (int)this[FIRMWARE_START_ADDRESS_FIELD_NAME].GetValue(); }
			private set
			{
				((UnitMessageFieldInt)this[FIRMWARE_START_ADDRESS_FIELD_NAME]).SetValue(value);
				FieldsToBuffer();
			}
		}

		#endregion

		#region IXmlSerializable Members

		public override void ReadXml(System.Xml.XmlReader reader)
		{
			base.ReadXml(reader);

			reader.ReadToElement(U2HGenericCommandStructureType.FirmwareParams.ToString());

			FirmwareVersion = Int16.Parse(reader.GetAttribute(FIRMWARE_VERSION_FIELD_NAME));
			// The XML attribute is named FirmwareStartAddress, not StartAddress like the field.
			// WriteXml uses the same attribute name, so XML round-trips, and the parsed address
			// replaces the constant.
			FirmwareStartAddress = Int32.Parse(reader.GetAttribute("FirmwareStartAddress"));
		}

		/// <summary>
		/// Writes the version, then the address; ReadXml fetches attributes by name, so their order
		/// does not matter.
		/// </summary>
		public override void WriteXml(System.Xml.XmlWriter writer)
		{
			base.WriteXml(writer);

			writer.WriteStartElement(U2HGenericCommandStructureType.FirmwareParams.ToString());

			writer.WriteAttributeString(FIRMWARE_VERSION_FIELD_NAME, FirmwareVersion.ToString());
			writer.WriteAttributeString("FirmwareStartAddress", FirmwareStartAddress.ToString());

			writer.WriteEndElement();

		}
		#endregion
	}
}
