/*
 * Builds and parses the unit-health message: four signed 16-bit readings, three single-byte
 * readings and a timestamp. The value constructor fills the fields and serializes them. The
 * byte-array constructor registers empty fields in the same order and decodes the buffer into
 * them, so the two field lists must stay aligned. Properties read fields by name, and the private
 * setters re-serialize after each change, which ReadXml relies on to rebuild the binary form from
 * XML. In XML, numbers use current-culture text and the timestamp uses the round-trip "o" format.
 */
using System;
using System.Globalization;
using System.Xml;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v57.Message;
using SOLRINEX.Framework.Protocol.Unit.v57.Message.Field;
using SOLRINEX.Framework.Utils.Time;
using Fields = SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields;

namespace SOLRINEX.Framework.Protocol.Unit.v57.Messages.U2H
{
    public class U2HUnitHealthMessage : BaseU2HMessage, IU2HUnitHealthMessage
    {
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.UnitHealth.Command;
        /// <summary>
        /// This is the fixed payload size that ConstantSize adds to the base size. Every field here
        /// has a fixed width, so no part of the length depends on content.
        /// </summary>
        private static readonly int UNIT_U2H_UNIT_HEALTH_MESSAGE_SIZE = Fields.CalibX.Size + Fields.CalibY.Size + Fields.Voltage.Size + Fields.VoltageAvg.Size + Fields.CSQ.Size + Fields.NumGpsSats.Size + Fields.GpsHdop.Size + 6 + 1;

        /// <summary>
        /// The default instance has every reading set to zero and is stamped with the current time
        /// from FastDateTime.
        /// </summary>
        public U2HUnitHealthMessage()
            : this(0, 0, 0,
            0, 0, 0,
            0, 0, FastDateTime.Now)
        { }

        /// <summary>
        /// The declared length comes from COMMAND.DataLength, not from a sum of field sizes worked
        /// out here as in the trip-start message.
        /// </summary>
        public U2HUnitHealthMessage(uint uiUnitId, short shCalibX, short shCalibY, short shVoltage, short sgVoltageAvg,
                                    byte byCsq, byte byNumGpsSats, byte byGpsHdop, DateTime dtTimeStamp)
            : base(COMMAND, COMMAND.DataLength, uiUnitId)
        {
            AddField(new UnitMessageFieldShort(Fields.CalibX.Name, shCalibX));
            AddField(new UnitMessageFieldShort(Fields.CalibY.Name, shCalibY));
            AddField(new UnitMessageFieldShort(Fields.Voltage.Name, shVoltage));
            AddField(new UnitMessageFieldShort(Fields.VoltageAvg.Name, sgVoltageAvg));
            AddField(new UnitMessageFieldByte(Fields.CSQ.Name, byCsq));
            AddField(new UnitMessageFieldByte(Fields.NumGpsSats.Name, byNumGpsSats));
            AddField(new UnitMessageFieldByte(Fields.GpsHdop.Name, byGpsHdop));
            // This field is built without a name, yet every accessor looks it up as "TimeStamp",
            // the name the parsing constructor gives it explicitly.
            AddField(new TimeStampField(dtTimeStamp));
            FieldsToBuffer();
        }

        public U2HUnitHealthMessage(byte[] bytarUnitHealthMessage)
            : base(COMMAND, bytarUnitHealthMessage)
        {
            AddField(new UnitMessageFieldShort(Fields.CalibX.Name));
            AddField(new UnitMessageFieldShort(Fields.CalibY.Name));
            AddField(new UnitMessageFieldShort(Fields.Voltage.Name));
            AddField(new UnitMessageFieldShort(Fields.VoltageAvg.Name));
            AddField(new UnitMessageFieldByte(Fields.CSQ.Name));
            AddField(new UnitMessageFieldByte(Fields.NumGpsSats.Name));
            AddField(new UnitMessageFieldByte(Fields.GpsHdop.Name));
            AddField(new TimeStampField("TimeStamp"));
            BufferToFields();
        }

        public short CalibX
        {
            // GetValue is unboxed directly, so the field must return a boxed short exactly. Any
            // other numeric type throws InvalidCastException.
            get { return (short)this[Fields.CalibX.Name].GetValue(); }
            private set { ((UnitMessageFieldShort)this[Fields.CalibX.Name]).SetValue(value); FieldsToBuffer(); }
        }

        public short CalibY
        {
            get { return (short)this[Fields.CalibY.Name].GetValue(); }
            private set { ((UnitMessageFieldShort)this[Fields.CalibY.Name]).SetValue(value); FieldsToBuffer(); }
        }

        public short Voltage
        {
            get { return (short)this[Fields.Voltage.Name].GetValue(); }
            private set { ((UnitMessageFieldShort)this[Fields.Voltage.Name]).SetValue(value); FieldsToBuffer(); }
        }

        public short VoltageAvg
        {
            get { return (short)this[Fields.VoltageAvg.Name].GetValue(); }
            private set { ((UnitMessageFieldShort)this[Fields.VoltageAvg.Name]).SetValue(value); FieldsToBuffer(); }
        }

        public byte CSQ
        {
            // The byte properties use the same direct unboxing, so the stored value must be a
            // boxed byte.
            get { return (byte)this[Fields.CSQ.Name].GetValue(); }
            private set { ((UnitMessageFieldByte)this[Fields.CSQ.Name]).SetValue(value); FieldsToBuffer(); }
        }

        public byte NumGpsSats
        {
            get { return (byte)this[Fields.NumGpsSats.Name].GetValue(); }
            private set { ((UnitMessageFieldByte)this[Fields.NumGpsSats.Name]).SetValue(value); FieldsToBuffer(); }
        }

        public byte GpsHdop
        {
            get { return (byte)this[Fields.GpsHdop.Name].GetValue(); }
            private set { ((UnitMessageFieldByte)this[Fields.GpsHdop.Name]).SetValue(value); FieldsToBuffer(); }
        }

        public DateTime TimeStamp
        {
            get { return (DateTime)this["TimeStamp"].GetValue(); }
            // Unlike the other setters, this one is public, so callers can restamp a message. The
            // buffer is re-serialized each time it is set.
            set { ((TimeStampField)this["TimeStamp"]).SetValue(value); FieldsToBuffer(); }
        }
        public bool IsValidTimeStamp
        {
            // Validity is decided by the timestamp field itself through ITimeStampField.
            get { return ((ITimeStampField)this["TimeStamp"]).IsValid; }
        }

        #region Overrides of BaseMessage

        public override int ConstantSize
        {
            get { return (base.ConstantSize + UNIT_U2H_UNIT_HEALTH_MESSAGE_SIZE); }
        }

        #region Implementation of IXmlSerializable

        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            // Positions the reader on this message's element, named by Command.Name, before any
            // attribute is read.
            reader.ReadToElement(Command.Name);
            // Each Parse uses the current culture and throws if the attribute is missing or out of
            // range; for example, a CalibX of 40000 overflows short. Every setter re-serializes
            // the whole buffer, so one read rebuilds it eight times.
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
            DateTime dtTimeStamp;
            // With RoundtripKind, text ending in Z comes back as Utc and text with an offset comes
            // back as Local. Only when that exact parse fails does DateTime.Parse try the current
            // culture.
            TimeStamp = DateTime.TryParseExact(strTimeStamp, "o", CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out dtTimeStamp)
                            ? dtTimeStamp
                            : DateTime.Parse(strTimeStamp);
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(Command.Name);
            // Numbers are written with current-culture formatting, matching the current-culture
            // Parse calls in ReadXml.
            writer.WriteAttributeString(Fields.CalibX.Name, CalibX.ToString());
            writer.WriteAttributeString(Fields.CalibY.Name, CalibY.ToString());
            writer.WriteAttributeString(Fields.Voltage.Name, Voltage.ToString());
            writer.WriteAttributeString(Fields.VoltageAvg.Name, VoltageAvg.ToString());
            writer.WriteAttributeString(Fields.CSQ.Name, CSQ.ToString());
            writer.WriteAttributeString(Fields.NumGpsSats.Name, NumGpsSats.ToString());
            writer.WriteAttributeString(Fields.GpsHdop.Name, GpsHdop.ToString());
            // Written in the culture-independent round-trip format, which is what ReadXml parses back.
            writer.WriteAttributeString("TimeStamp", TimeStamp.ToString("o", CultureInfo.InvariantCulture));
            // Closes only the command element. The base has already written its own content before
            // it.
            writer.WriteEndElement();
        }

        #endregion
        #endregion
    }
}
