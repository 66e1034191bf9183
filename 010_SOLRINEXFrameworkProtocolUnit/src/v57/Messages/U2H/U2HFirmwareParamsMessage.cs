/*
 * Builds and parses a unit-to-host generic command message that carries a flash start address and
 * a firmware version, and maps it to and from XML. The value constructor adds both fields and
 * packs them with FieldsToBuffer, while the byte-array constructor registers empty fields and
 * fills them with BufferToFields. Properties read fields by name through the indexer, and each
 * private setter re-packs the buffer. ReadXml and WriteXml let the base class handle its part
 * first, then work on one element named after the structure type.
 */
#region Using Directives

using System;
using System.Xml;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Factory;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v57.Commands;
using SOLRINEX.Framework.Protocol.Unit.v57.Message.Field;
using SOLRINEX.Framework.Utils.Time;

#endregion

namespace SOLRINEX.Framework.Protocol.Unit.v57.Messages.U2H
{
    /// <summary>
    /// Message sent by unit to `request` firmware parameters.
    /// </summary>
    public class U2HFirmwareParamsMessage : U2HGenericCommandMessage, IU2HFirmwareParamsMessage
    {
        /// <summary>
        /// Passed to the base constructor, and its name is also used as the XML element name.
        /// </summary>
        private const U2HGenericCommandStructureType STRUCTURE_TYPE = U2HGenericCommandStructureType.FirmwareParams;

        /// <summary>
        /// Firmware Address in Flash
        /// </summary>
        private const int FirmwareStartAddr = 1342241807;


        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.FirmwareParams.Command;
        private const string FIRMWARE_VERSION_FIELD_NAME = "FirmwareVersion";
        private const string FIRMWARE_START_ADDRESS_FIELD_NAME = "StartAddress";

        /// <summary>
        /// Constructor 
        /// </summary>
        public U2HFirmwareParamsMessage()
            : this(0, 0, 0, 0, FastDateTime.Now, 0)
        {
        }

        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="uiUnitId">Unit ID</param>
        /// <param name="byControlBit">8 bit control field</param>
        /// <param name="byMsgNumber">msg number</param>
        /// <param name="ushSessionNumber">session number</param>
        /// <param name="dtTimeStamp">time stamp</param>
        /// <param name="shFirmwareVersion">Firmware Version</param>
        public U2HFirmwareParamsMessage(uint uiUnitId, byte byControlBit, byte byMsgNumber, ushort ushSessionNumber, DateTime dtTimeStamp, short shFirmwareVersion)
            : base(COMMAND, uiUnitId, byControlBit, byMsgNumber, ushSessionNumber, dtTimeStamp, STRUCTURE_TYPE)
        {
            // The address field goes first and the version second; the byte-array constructor
            // registers them in this same order. The address is always the class constant here,
            // not a caller value.
            AddField(new UnitMessageFieldInt(FIRMWARE_START_ADDRESS_FIELD_NAME, FirmwareStartAddr));
            // Casting a negative short to ushort wraps it, so -1 is stored as 65535.
            AddField(new UnitMessageFieldUShort(FIRMWARE_VERSION_FIELD_NAME, (ushort) shFirmwareVersion));
            FieldsToBuffer();
        }

        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="bytarFirmwareParamsMessage">The byte array</param>
        public U2HFirmwareParamsMessage(byte[] bytarFirmwareParamsMessage)
            : base(COMMAND, bytarFirmwareParamsMessage)
        {
            // These fields start empty, and the address comes from the incoming buffer rather than
            // from the class constant.
            AddField(new UnitMessageFieldInt(FIRMWARE_START_ADDRESS_FIELD_NAME));
            AddField(new UnitMessageFieldUShort(FIRMWARE_VERSION_FIELD_NAME));
            BufferToFields();
        }

        /// <summary>
        /// Gets the firmware version
        /// </summary>
        public short FirmwareVersion
        {
            get
            {
                // The stored ushort is widened to int before correction, and the result is cast
                // back to short, so a result above 32767 wraps: 40000 becomes -25536.
                return (short)UnitMessageFactory.GetCorrectedFirmwareVersion(Convert.ToInt32(this[FIRMWARE_VERSION_FIELD_NAME].GetValue()));
            }

            private set
            {
                ((UnitMessageFieldUShort)this[FIRMWARE_VERSION_FIELD_NAME]).SetValue((ushort) value);
                // Re-packing after each field change keeps the byte buffer in step with the field
                // values.
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// FirmwareStartAddress
        /// </summary>
        public int FirmwareStartAddress
        {
            get
            {
                return (int)this[FIRMWARE_START_ADDRESS_FIELD_NAME].GetValue();
            }

            private set
            {
                ((UnitMessageFieldInt) this[FIRMWARE_START_ADDRESS_FIELD_NAME]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Reads the message from xml.
        /// </summary>
        /// <param name="reader">The reader.</param>
        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            // This moves the reader to the element that WriteXml writes under the same
            // structure-type name.
            reader.ReadToElement(STRUCTURE_TYPE.ToString());

            // If an attribute is absent, GetAttribute returns null and Parse throws. The XML name
            // for the address is "FirmwareStartAddress", not the buffer field name "StartAddress".
            FirmwareVersion = short.Parse(reader.GetAttribute(FIRMWARE_VERSION_FIELD_NAME));
            FirmwareStartAddress = int.Parse(reader.GetAttribute("FirmwareStartAddress"));
        }

        /// <summary>
        /// Writes the message to xml.
        /// </summary>
        /// <param name="writer">The writer.</param>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(STRUCTURE_TYPE.ToString());

            // The version written here is the corrected value from the getter, not the raw field
            // value.
            writer.WriteAttributeString(FIRMWARE_VERSION_FIELD_NAME, FirmwareVersion.ToString());
            writer.WriteAttributeString("FirmwareStartAddress", FirmwareStartAddress.ToString());

            writer.WriteEndElement();
        }
    }
}
