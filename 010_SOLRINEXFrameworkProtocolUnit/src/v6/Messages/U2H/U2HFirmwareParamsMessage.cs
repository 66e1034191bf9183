/*
 * Represents the v6 unit-to-host message that carries firmware parameters, as a generic command of
 * the FirmwareParams structure type. After the generic header it holds a 32-bit start address and
 * then a 16-bit firmware version. When the message is built from values, the start address is
 * always set to a fixed constant. The version is read back through a correction in the unit
 * message factory. XML serialization writes and reads both values as attributes of a child
 * element.
 */
#region Includes

using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Factory;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v6.Commands;
using SOLRINEX.Framework.Protocol.Unit.v6.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;
using SOLRINEX.Framework.Utils.Time;
using System;

#endregion

namespace SOLRINEX.Framework.Protocol.Unit.v6.Messages.U2H
{
    public class U2HFirmwareParamsMessage : U2HGenericCommandMessage, IU2HFirmwareParamsMessage, IUplinkMessage
    {

        #region Constants

        private const string FIRMWARE_VERSION_FIELD_NAME = "FirmwareVersion";
        /// <summary>
        /// The start-address field is named StartAddress internally, but its XML attribute is
        /// FirmwareStartAddress. ReadXml and WriteXml both use that literal, so the two agree.
        /// </summary>
        private const string FIRMWARE_START_ADDRESS_FIELD_NAME = "StartAddress";

        private const int FirmwareStartAddr = 0x5000FC0F;
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.FirmwareParams.Command;
        private const U2HGenericCommandStructureType STRUCTURE_TYPE = U2HGenericCommandStructureType.FirmwareParams;

        #endregion

        #region C'Tor

        public U2HFirmwareParamsMessage()
            : this(0, 0, 0, 0, FastDateTime.Now, 0)
        {
        }

        public U2HFirmwareParamsMessage
        (
            uint uiUnitId,
            byte byControlBit,
            byte byMsgNumber,
            ushort ushSessionNumber,
            DateTime dtTimeStamp,
            short shFirmwareVersion
        ) :
            base(COMMAND, uiUnitId, byControlBit, byMsgNumber, ushSessionNumber, dtTimeStamp, STRUCTURE_TYPE)
        {
            AddField(new UnitMessageFieldInt(FIRMWARE_START_ADDRESS_FIELD_NAME, FirmwareStartAddr));
            // The signed version is stored in an unsigned 16-bit field, so -1 becomes 65535, and
            // the getter casts it back to short.
            AddField(new UnitMessageFieldUShort(FIRMWARE_VERSION_FIELD_NAME, (ushort)shFirmwareVersion));
            // Serializing after both payload fields exist computes the header checksum and fills
            // the buffer.
            FieldsToBuffer();
        }

        public U2HFirmwareParamsMessage(
            byte[] bytarFirmwareParamsMessage
        ) :
            base(COMMAND, bytarFirmwareParamsMessage)
        {
            AddField(new UnitMessageFieldInt(FIRMWARE_START_ADDRESS_FIELD_NAME));
            AddField(new UnitMessageFieldUShort(FIRMWARE_VERSION_FIELD_NAME));
            // Parses the received bytes with the start address first and then the version,
            // matching the AddField order.
            BufferToFields();
        }

        #endregion

        #region Properties
        public short FirmwareVersion
        {
            // The raw field is widened to int and passed through GetCorrectedFirmwareVersion, so
            // the returned value may differ from the stored one.
            get { return (short)UnitMessageFactory.GetCorrectedFirmwareVersion(Convert.ToInt32(this[FIRMWARE_VERSION_FIELD_NAME].GetValue())); }
            private set { ((UnitMessageFieldUShort)this[FIRMWARE_VERSION_FIELD_NAME]).SetValue((ushort)value); FieldsToBuffer(); }
        }

        public int FirmwareStartAddress
        {
            get { return (int)this[FIRMWARE_START_ADDRESS_FIELD_NAME].GetValue(); }
            private set { ((UnitMessageFieldInt)this[FIRMWARE_START_ADDRESS_FIELD_NAME]).SetValue(value); FieldsToBuffer(); }
        
        }
        #endregion

        #region IXmlSerializable
        public override void ReadXml(System.Xml.XmlReader reader)
        {
            base.ReadXml(reader);

            reader.ReadToElement(U2HGenericCommandStructureType.FirmwareParams.ToString());
            // WriteXml writes the corrected version, so after a round trip the field holds that
            // corrected value rather than the raw value received from the unit.
            FirmwareVersion = short.Parse(reader.GetAttribute(FIRMWARE_VERSION_FIELD_NAME));
            FirmwareStartAddress = Int32.Parse(reader.GetAttribute("FirmwareStartAddress"));
        }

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
