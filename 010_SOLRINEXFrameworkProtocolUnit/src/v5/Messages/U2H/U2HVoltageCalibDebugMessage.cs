/*
 * Defines a unit-to-host message carrying four shorts (CalibX, CalibY, Voltage and VoltageAvg) and
 * a timestamp field. The value constructor fills all five fields and then serializes them once.
 * The buffer constructor registers empty fields in the same order and decodes into them. The
 * timestamp field is looked up by the name "TimeStamp" both for its value and for its IsValid
 * flag. ConstantSize reports the envelope plus four short fields, 6 timestamp bytes and 1 type-ID
 * byte. The XML form writes the shorts as decimal attributes and the timestamp in a
 * culture-independent format that ReadXml can read back.
 */
using System;
using System.Globalization;
using System.Xml;
using System.Xml.Serialization;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v5.Message;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;
using static SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields;
using SOLRINEX.Framework.Utils.Time;
using MessageFields = SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H
{
    public class U2HVoltageCalibDebugMessage : BaseU2HMessage, IU2HVoltageCalibDebugMessage
    {
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.VoltageCalibDebug.Command;
        /// <summary>
        /// This constant is added to base.ConstantSize, so the field sizes, the 6-byte timestamp
        /// and the type ID all count toward the constant part.
        /// </summary>
        private static readonly int UNIT_U2H_VOLTAGE_CALIB_DEBUG_MESSAGE_SIZE = MessageFields.CalibX.Size + MessageFields.CalibY.Size + MessageFields.Voltage.Size + MessageFields.VoltageAvg.Size + 6 + 1; // 6 - time stamp, 1 - TypeID


        /// <summary>
        /// The default instance takes its timestamp from FastDateTime.Now at construction, so two
        /// default instances need not have the same time.
        /// </summary>
        public U2HVoltageCalibDebugMessage() : this(0, 0, 0, 0, 0, FastDateTime.Now) {}

        public U2HVoltageCalibDebugMessage(uint uiUnitId, short shCalibX, short shCalibY, short shVoltage, short sgVoltageAvg, DateTime dtTimeStamp) : base(COMMAND, COMMAND.DataLength, uiUnitId)
        {
            AddField(new UnitMessageFieldShort(MessageFields.CalibX.Name, shCalibX));
            AddField(new UnitMessageFieldShort(MessageFields.CalibY.Name, shCalibY));
            AddField(new UnitMessageFieldShort(MessageFields.Voltage.Name, shVoltage));
            AddField(new UnitMessageFieldShort(MessageFields.VoltageAvg.Name, sgVoltageAvg));

            AddField(new TimeStampField(dtTimeStamp));
            FieldsToBuffer();
        }

        /// <summary>
        /// The field order here matches the value constructor, so both paths lay out the same
        /// sequence of fields.
        /// </summary>
        public U2HVoltageCalibDebugMessage(byte[] bytarSSNBiasMessage) : base(COMMAND, bytarSSNBiasMessage)
        {
            AddField(new UnitMessageFieldShort(MessageFields.CalibX.Name));
            AddField(new UnitMessageFieldShort(MessageFields.CalibY.Name));
            AddField(new UnitMessageFieldShort(MessageFields.Voltage.Name));
            AddField(new UnitMessageFieldShort(MessageFields.VoltageAvg.Name));
            // The field is named "TimeStamp" explicitly here, because the TimeStamp and
            // IsValidTimeStamp properties look it up by that string.
            AddField(new TimeStampField("TimeStamp"));
            BufferToFields();
        }

        public short CalibX
        {
            get { return (short)this[MessageFields.CalibX.Name].GetValue(); }
            // The four short setters are private and only ReadXml uses them; each one
            // re-serializes the buffer.
            private set { ((UnitMessageFieldShort)(this[MessageFields.CalibX.Name])).SetValue(value); FieldsToBuffer(); }
        }

        public short CalibY
        {
            get { return (short)this[MessageFields.CalibY.Name].GetValue(); }
            private set { ((UnitMessageFieldShort)(this[MessageFields.CalibY.Name])).SetValue(value); FieldsToBuffer(); }
        }

        public short Voltage
        {
            get { return (short)this[MessageFields.Voltage.Name].GetValue(); }
            private set { ((UnitMessageFieldShort)(this[MessageFields.Voltage.Name])).SetValue(value); FieldsToBuffer(); }
        }

        public short VoltageAvg
        {
            get { return (short)this[MessageFields.VoltageAvg.Name].GetValue(); }
            private set { ((UnitMessageFieldShort)(this[MessageFields.VoltageAvg.Name])).SetValue(value); FieldsToBuffer(); }
        }

        public DateTime TimeStamp
        {
            get { return (DateTime)this["TimeStamp"].GetValue(); }
            // Unlike the short values, the timestamp has a public setter, and it still rewrites
            // the buffer on each change.
            set { ((TimeStampField)(this["TimeStamp"])).SetValue(value); FieldsToBuffer(); }
        }

        public bool IsValidTimeStamp
        {
            // The cast requires the field stored under "TimeStamp" to implement ITimeStampField;
            // validity is read from the field, not from the DateTime.
            get { return ((ITimeStampField)this["TimeStamp"]).IsValid; }
        }

        /// <summary>
        /// Returns the constant message size - message envelope plus constants
        /// </summary>
        /// <returns>Constant message size</returns>
        public override int ConstantSize
        {
            get
            {
                return base.ConstantSize + UNIT_U2H_VOLTAGE_CALIB_DEBUG_MESSAGE_SIZE;
            }
        }

        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);

            // Moves the reader onto the element named after the instance's Command, which is the
            // name WriteXml uses for its element.
            reader.ReadToElement(Command.Name);

            CalibX = short.Parse(reader.GetAttribute(MessageFields.CalibX.Name));
            CalibY = short.Parse(reader.GetAttribute(MessageFields.CalibY.Name));
            Voltage = short.Parse(reader.GetAttribute(MessageFields.Voltage.Name));
            VoltageAvg = short.Parse(reader.GetAttribute(MessageFields.VoltageAvg.Name));
            // The timestamp is parsed in round-trip form under the invariant culture; values in the
            // older current-culture form are still parsed with the current culture.
            string strTimeStamp = reader.GetAttribute("TimeStamp");
            // If TryParseExact fails, DateTime.Parse runs; it throws ArgumentNullException when
            // the attribute is missing and FormatException when neither form matches.
            DateTime dtTimeStamp;
            TimeStamp = DateTime.TryParseExact(strTimeStamp, "o", CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out dtTimeStamp) ? dtTimeStamp : DateTime.Parse(strTimeStamp);
        }
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);

            writer.WriteStartElement(Command.Name);
            writer.WriteAttributeString(MessageFields.CalibX.Name, CalibX.ToString());
            writer.WriteAttributeString(MessageFields.CalibY.Name, CalibY.ToString());
            writer.WriteAttributeString(MessageFields.Voltage.Name, Voltage.ToString());
            writer.WriteAttributeString(MessageFields.VoltageAvg.Name, VoltageAvg.ToString());
            // Written in round-trip form under the invariant culture, so ReadXml can parse it back
            // on any machine.
            writer.WriteAttributeString("TimeStamp", TimeStamp.ToString("o", CultureInfo.InvariantCulture));
            writer.WriteEndElement();
        }
    }
}
