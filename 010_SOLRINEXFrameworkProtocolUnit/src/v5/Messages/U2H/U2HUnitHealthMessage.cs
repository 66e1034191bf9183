/*
 * Represents a unit-to-host health report with two calibration values, two voltages, CSQ, GPS
 * satellite count, GPS HDOP as a raw byte and a timestamp. One constructor registers the fields
 * with values and packs them with FieldsToBuffer. The other registers the same fields empty and
 * fills them from received bytes with BufferToFields, so the order of AddField calls defines the
 * wire order. Each private setter updates one field and rebuilds the buffer. The timestamp field
 * is always looked up by the literal name "TimeStamp". XML puts every value as an attribute on one
 * element named after the command.
 */
using System;
using System.Globalization;
using System.Xml;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v5.Message;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;
using SOLRINEX.Framework.Utils.Time;
using Fields = SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H
{
    public class U2HUnitHealthMessage : BaseU2HMessage, IU2HUnitHealthMessage
    {
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.UnitHealth.Command;
        /// <summary>
        /// Adding the widths in the comments gives 18 bytes. This total feeds ConstantSize, while
        /// the value constructor passes COMMAND.DataLength as the length instead.
        /// </summary>
        private static readonly int UNIT_U2H_UNIT_HEALTH_MESSAGE_SIZE = Fields.CalibX.Size // 2
                                                                       + Fields.CalibY.Size // 2
                                                                       + Fields.Voltage.Size // 2
                                                                       + Fields.VoltageAvg.Size // 2
                                                                       + Fields.CSQ.Size // 1
                                                                       + Fields.NumGpsSats.Size // 1  
                                                                       + Fields.GpsHdop.Size // 1
                                                                       + 6  // DateTime
                                                                       + 1; // Is Valid Time Stamp
        #region C'tor
        /// <summary>
        /// Every value is zero except the timestamp, which is FastDateTime.Now when the message is
        /// built.
        /// </summary>
        public U2HUnitHealthMessage()
            : this(
                0,
                0,
                0,
                0,
                0,
                0,
                0,
                0,
                FastDateTime.Now)
        {
        }

        /// <summary>
        /// The parameter order matches the AddField order below, which is also the wire order.
        /// </summary>
        public U2HUnitHealthMessage(uint uiUnitId,
                                    short shCalibX,
                                    short shCalibY,
                                    short shVoltage,
                                    short sgVoltageAvg,
                                    byte byCsq,
                                    byte byNumGpsSats,
                                    byte byGpsHdop,
                                    DateTime dtTimeStamp)
            : base(COMMAND, COMMAND.DataLength, uiUnitId, false)
        {
            AddField(new UnitMessageFieldShort(Fields.CalibX.Name, shCalibX));
            AddField(new UnitMessageFieldShort(Fields.CalibY.Name, shCalibY));
            AddField(new UnitMessageFieldShort(Fields.Voltage.Name, shVoltage));
            AddField(new UnitMessageFieldShort(Fields.VoltageAvg.Name, sgVoltageAvg));
            AddField(new UnitMessageFieldByte(Fields.CSQ.Name, byCsq));
            AddField(new UnitMessageFieldByte(Fields.NumGpsSats.Name, byNumGpsSats));
            AddField(new UnitMessageFieldByte(Fields.GpsHdop.Name, byGpsHdop));
            // The getters and IsValidTimeStamp find this field by the name "TimeStamp", so the
            // name this constructor assigns must be that literal.
            AddField(new TimeStampField(dtTimeStamp));

            FieldsToBuffer();
        }

        /// <summary>
        /// The fields are added empty in the same order as the value constructor, so BufferToFields
        /// maps the received bytes to the same positions.
        /// </summary>
        public U2HUnitHealthMessage(byte[] bytarUnitHealthMessage)
            : base(COMMAND, bytarUnitHealthMessage, false)
        {
            AddField(new UnitMessageFieldShort(Fields.CalibX.Name));
            AddField(new UnitMessageFieldShort(Fields.CalibY.Name));
            AddField(new UnitMessageFieldShort(Fields.Voltage.Name));
            AddField(new UnitMessageFieldShort(Fields.VoltageAvg.Name));
            AddField(new UnitMessageFieldByte(Fields.CSQ.Name));
            AddField(new UnitMessageFieldByte(Fields.NumGpsSats.Name));
            AddField(new UnitMessageFieldByte(Fields.GpsHdop.Name));
            // This name must match the "TimeStamp" lookups in TimeStamp and IsValidTimeStamp
            // below.
            AddField(new TimeStampField("TimeStamp"));

            BufferToFields();
        }
        #endregion C'tor

        #region IU2HUnitHealthMessage Members
        public short CalibX
        {
            // This unboxes directly, so the field's GetValue must return a boxed short; any other
            // boxed type throws InvalidCastException.
            get { return (short)this[Fields.CalibX.Name].GetValue(); }
            private set
            {
                ((UnitMessageFieldShort)this[Fields.CalibX.Name]).SetValue(value);

                FieldsToBuffer();
            }
        }

        public short CalibY
        {
            get { return (short)this[Fields.CalibY.Name].GetValue(); }
            private set
            {
                ((UnitMessageFieldShort)this[Fields.CalibY.Name]).SetValue(value);

                FieldsToBuffer();
            }
        }

        public short Voltage
        {
            get { return (short)this[Fields.Voltage.Name].GetValue(); }
            private set
            {
                ((UnitMessageFieldShort)this[Fields.Voltage.Name]).SetValue(value);

                FieldsToBuffer();
            }
        }

        public short VoltageAvg
        {
            get { return (short)this[Fields.VoltageAvg.Name].GetValue(); }
            private set
            {
                ((UnitMessageFieldShort)this[Fields.VoltageAvg.Name]).SetValue(value);

                FieldsToBuffer();
            }
        }

        public byte CSQ
        {
            // The byte getters also unbox directly and need a boxed byte.
            get { return (byte)this[Fields.CSQ.Name].GetValue(); }
            private set
            {
                ((UnitMessageFieldByte)this[Fields.CSQ.Name]).SetValue(value);

                FieldsToBuffer();
            }
        }

        public byte NumGpsSats
        {
            get { return (byte)this[Fields.NumGpsSats.Name].GetValue(); }
            private set
            {
                ((UnitMessageFieldByte)this[Fields.NumGpsSats.Name]).SetValue(value);

                FieldsToBuffer();
            }
        }

        public byte GpsHdop
        {
            // Unlike the location record, HDOP here is the raw byte with no scaling.
            get { return (byte)this[Fields.GpsHdop.Name].GetValue(); }
            private set
            {
                ((UnitMessageFieldByte)this[Fields.GpsHdop.Name]).SetValue(value);

                FieldsToBuffer();
            }
        }

        public DateTime TimeStamp
        {
            // The value is whatever TimeStampField decodes; this class does no conversion of its
            // own.
            get { return (DateTime)this["TimeStamp"].GetValue(); }
            set
            {
                ((TimeStampField)this["TimeStamp"]).SetValue(value);

                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Validity comes from the field itself through ITimeStampField, not from
        /// Common.IsDateTimeValid.
        /// </summary>
        public bool IsValidTimeStamp { get { return ((ITimeStampField)this["TimeStamp"]).IsValid; } }
        #endregion IU2HUnitHealthMessage Members

        public override int ConstantSize
        {
            // The 18-byte payload is added on top of the base message size.
            get { return base.ConstantSize + UNIT_U2H_UNIT_HEALTH_MESSAGE_SIZE; }
        }

        #region IXmlSerializable Members
        /// <summary>
        /// The values are read in wire order, and each private setter rebuilds the buffer, so the
        /// buffer is rebuilt eight times.
        /// </summary>
        public override void ReadXml(System.Xml.XmlReader reader)
        {
            base.ReadXml(reader);

            // This uses the instance Command name, and WriteXml writes the element under the same
            // name.
            reader.ReadToElement(Command.Name);

            // A missing attribute gives null and short.Parse throws ArgumentNullException; a value
            // outside -32768..32767 throws OverflowException.
            CalibX = short.Parse(reader.GetAttribute(Fields.CalibX.Name));
            CalibY = short.Parse(reader.GetAttribute(Fields.CalibY.Name));
            Voltage = short.Parse(reader.GetAttribute(Fields.Voltage.Name));
            VoltageAvg = short.Parse(reader.GetAttribute(Fields.VoltageAvg.Name));
            CSQ = byte.Parse(reader.GetAttribute(Fields.CSQ.Name));
            NumGpsSats = byte.Parse(reader.GetAttribute(Fields.NumGpsSats.Name));
            GpsHdop = byte.Parse(reader.GetAttribute(Fields.GpsHdop.Name));
            // The round-trip format written by WriteXml is parsed culture-independently; older
            // values in the current culture's format are still accepted.
            string strTimeStamp = reader.GetAttribute("TimeStamp");
            // First the round-trip "o" form is tried. RoundtripKind keeps the DateTime Kind it
            // carries, so a UTC value reads back as UTC. If that fails, DateTime.Parse uses the
            // current culture and throws FormatException when neither form matches.
            DateTime dtTimeStamp;
            TimeStamp = DateTime.TryParseExact(strTimeStamp, "o", CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out dtTimeStamp)
                            ? dtTimeStamp
                            : DateTime.Parse(strTimeStamp);
        }

        public override void WriteXml(System.Xml.XmlWriter writer)
        {
            base.WriteXml(writer);

            writer.WriteStartElement(Command.Name);

            // The integers are written and read with the current culture, so the writer and the
            // reader need the same culture for negative values to round-trip.
            writer.WriteAttributeString(Fields.CalibX.Name, CalibX.ToString());
            writer.WriteAttributeString(Fields.CalibY.Name, CalibY.ToString());
            writer.WriteAttributeString(Fields.Voltage.Name, Voltage.ToString());
            writer.WriteAttributeString(Fields.VoltageAvg.Name, VoltageAvg.ToString());
            writer.WriteAttributeString(Fields.CSQ.Name, CSQ.ToString());
            writer.WriteAttributeString(Fields.NumGpsSats.Name, NumGpsSats.ToString());
            writer.WriteAttributeString(Fields.GpsHdop.Name, GpsHdop.ToString());
            // Written in the culture-independent round-trip format, which is what ReadXml parses back.
            writer.WriteAttributeString("TimeStamp", TimeStamp.ToString("o", CultureInfo.InvariantCulture));

            // This closes the command element that ReadXml reads all attributes from.
            writer.WriteEndElement();
        } 
        #endregion
    }
}
