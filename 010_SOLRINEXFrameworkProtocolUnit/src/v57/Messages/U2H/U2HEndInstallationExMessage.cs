/*
 * Represents the extended end-of-installation report a unit sends: an install status byte with
 * flag bits, calibration X and Y, voltage, signal quality, GPS satellite count and HDOP, and a
 * timestamp. Values enter through the value constructor, which encodes them with FieldsToBuffer,
 * or through the byte constructor, which decodes a received buffer with BufferToFields. Both
 * constructors register the fields in the same order, status first. Typed properties read fields
 * by name, and private setters re-encode the buffer. ReadXml and WriteXml carry the same values as
 * attributes of one XML element.
 */
using System;
using System.Globalization;
using System.Xml;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v57.Message;
using SOLRINEX.Framework.Protocol.Unit.v57.Message.Field;
using SOLRINEX.Framework.Utils.Time;

namespace SOLRINEX.Framework.Protocol.Unit.v57.Messages.U2H
{
    public class U2HEndInstallationExMessage :
        BaseU2HMessage, IU2HEndInstallationExMessage
    {
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.EndInstallationEx.Command;

        /// <summary>
        /// The payload size without the base part: the seven listed fields plus 6 + 1 bytes for the
        /// timestamp. It feeds only ConstantSize; the value constructor takes its data length from
        /// COMMAND.DataLength instead.
        /// </summary>
        private static readonly int UNIT_U2H_END_INSTALLATION_EX_MESSAGE_SIZE = Fields.CalibX.Size + // CalibX
                                                                                Fields.CalibY.Size + // CalibY
                                                                                Fields.Voltage.Size + // Voltage
                                                                                Fields.CSQ.Size + // CSQ
                                                                                Fields.NumGpsSats.Size + // NumGpsSats
                                                                                Fields.GpsHdop.Size + // GpsHdop
                                                                                Fields.InstallStatus.Size + // Status
                                                                                6 + 1; // Time Stamp

        #region Constructors

        /// <summary>
        /// The default message is stamped with the current time from FastDateTime.Now, not with a
        /// zero date.
        /// </summary>
        public U2HEndInstallationExMessage()
            : this(0, 0, 0, 0, 0, 0, 0, 0, FastDateTime.Now)
        {
        }

        public U2HEndInstallationExMessage(uint uiUnitId, short shCalibX, short shCalibY, short shVoltage, byte byCsq,
                                           byte byNumGpsSats, byte byGpsHdop, byte byStatus, DateTime dtTimeStamp)
            : base(COMMAND, COMMAND.DataLength, uiUnitId)
        {
            // Status is passed last but added first, so it comes before the calibration values in
            // the field order; the byte constructor keeps the same order.
            AddField(new UnitMessageFieldByte(Fields.InstallStatus.Name, byStatus));
            AddField(new UnitMessageFieldShort(Fields.CalibX.Name, shCalibX));
            AddField(new UnitMessageFieldShort(Fields.CalibY.Name, shCalibY));
            AddField(new UnitMessageFieldShort(Fields.Voltage.Name, shVoltage));
            AddField(new UnitMessageFieldByte(Fields.CSQ.Name, byCsq));
            AddField(new UnitMessageFieldByte(Fields.NumGpsSats.Name, byNumGpsSats));
            AddField(new UnitMessageFieldByte(Fields.GpsHdop.Name, byGpsHdop));
            AddField(new TimeStampField(dtTimeStamp));

            FieldsToBuffer();
        }

        /// <summary>
        /// Unlike the ECM ignition message, this constructor makes no length check before decoding.
        /// </summary>
        public U2HEndInstallationExMessage(byte[] bytarUnitHealthMessage) : base(COMMAND, bytarUnitHealthMessage)
        {
            AddField(new UnitMessageFieldByte(Fields.InstallStatus.Name));
            AddField(new UnitMessageFieldShort(Fields.CalibX.Name));
            AddField(new UnitMessageFieldShort(Fields.CalibY.Name));
            AddField(new UnitMessageFieldShort(Fields.Voltage.Name));
            AddField(new UnitMessageFieldByte(Fields.CSQ.Name));
            AddField(new UnitMessageFieldByte(Fields.NumGpsSats.Name));
            AddField(new UnitMessageFieldByte(Fields.GpsHdop.Name));
            // The properties look this field up by the literal name "TimeStamp", so the name here
            // must match theirs.
            AddField(new TimeStampField("TimeStamp"));
           
            // Decoding runs only after all eight fields are registered.
            BufferToFields();
        }

        #endregion Constructors

        #region Public Properties

        public short CalibX
        {
            // The direct cast unboxes, so GetValue must return a boxed short; any other numeric
            // type throws InvalidCastException. The other byte and short getters follow the same
            // rule.
            get { return (short) this[Fields.CalibX.Name].GetValue(); }

            private set
            {
                ((UnitMessageFieldShort) this[Fields.CalibX.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public short CalibY
        {
            get { return (short) this[Fields.CalibY.Name].GetValue(); }

            private set
            {
                ((UnitMessageFieldShort) this[Fields.CalibY.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public short Voltage
        {
            get { return (short) this[Fields.Voltage.Name].GetValue(); }

            private set
            {
                ((UnitMessageFieldShort) this[Fields.Voltage.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public short VoltageAvg
        {
            // Always 0. It has no field in the buffer, and WriteXml emits it while ReadXml does
            // not read it back.
            get { return 0; }
        }
        public byte CSQ
        {
            get { return (byte) this[Fields.CSQ.Name].GetValue(); }

            private set
            {
                ((UnitMessageFieldByte) this[Fields.CSQ.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public byte NumGpsSats
        {
            get { return (byte) this[Fields.NumGpsSats.Name].GetValue(); }

            private set
            {
                ((UnitMessageFieldByte) this[Fields.NumGpsSats.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public byte GpsHdop
        {
            get { return (byte) this[Fields.GpsHdop.Name].GetValue(); }

            private set
            {
                ((UnitMessageFieldByte) this[Fields.GpsHdop.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public byte Status
        {
            get { return (byte) this[Fields.InstallStatus.Name].GetValue(); }

            private set
            {
                ((UnitMessageFieldByte) this[Fields.InstallStatus.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }
        public bool CalibrationButtonPressed
        {
            // Status is a bit set: bit 0 is the calibration button, bit 1 the satellite fix and
            // bit 2 the server acknowledgement. E.g. a Status of 0x05 gives true, false and true
            // for these three properties.
            get { return ((Status & 0x01) == 0x01); }
        }

        public bool FixedOnSatellite
        {
            get { return ((Status & 0x02) == 0x02); }
        }

        public bool AckFromServer
        {
            get { return ((Status & 0x04) == 0x04); }
        }

        public DateTime TimeStamp
        {
            get { return (DateTime) this["TimeStamp"].GetValue(); }
            // Public, unlike the other setters; it also re-encodes the buffer.
            set
            {
                ((TimeStampField) this["TimeStamp"]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public bool IsValidTimeStamp
        {
            // Validity comes from the timestamp field itself rather than from a location.
            get { return ((TimeStampField) this["TimeStamp"]).IsValid; }
        }

        public override int ConstantSize
        {
            get { return base.ConstantSize + UNIT_U2H_END_INSTALLATION_EX_MESSAGE_SIZE; }
        }

        #endregion Public Properties

        #region IXmlSerializable Members

        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);

            reader.ReadToElement(Command.Name);
            // Each assignment goes through a private setter, so the buffer is re-encoded once per
            // attribute. A missing attribute makes Parse throw ArgumentNullException.
            CalibX = short.Parse(reader.GetAttribute(Fields.CalibX.Name));
            CalibY = short.Parse(reader.GetAttribute(Fields.CalibY.Name));
            Voltage = short.Parse(reader.GetAttribute(Fields.Voltage.Name));
            CSQ = byte.Parse(reader.GetAttribute(Fields.CSQ.Name));
            NumGpsSats = byte.Parse(reader.GetAttribute(Fields.NumGpsSats.Name));
            GpsHdop = byte.Parse(reader.GetAttribute(Fields.GpsHdop.Name));
            Status = byte.Parse(reader.GetAttribute(Fields.InstallStatus.Name));
            // Parsed with the invariant culture, as WriteXml writes it, so it reads back on any machine.
            TimeStamp = DateTime.Parse(reader.GetAttribute("TimeStamp"), CultureInfo.InvariantCulture);
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(Command.Name);

            writer.WriteAttributeString(Fields.CalibX.Name, CalibX.ToString());
            writer.WriteAttributeString(Fields.CalibY.Name, CalibY.ToString());
            writer.WriteAttributeString(Fields.Voltage.Name, Voltage.ToString());
            // VoltageAvg appears in the XML but is not one of the binary fields.
            writer.WriteAttributeString(Fields.VoltageAvg.Name, VoltageAvg.ToString());
            writer.WriteAttributeString(Fields.CSQ.Name, CSQ.ToString());
            writer.WriteAttributeString(Fields.NumGpsSats.Name, NumGpsSats.ToString());
            writer.WriteAttributeString(Fields.GpsHdop.Name, GpsHdop.ToString());
            writer.WriteAttributeString(Fields.InstallStatus.Name, Status.ToString());
            // Written with the invariant culture, which is how ReadXml parses it back.
            writer.WriteAttributeString("TimeStamp", TimeStamp.ToString(CultureInfo.InvariantCulture));
            writer.WriteEndElement();
        }

        #endregion
    }
}
