/*
 * Models a unit-to-host voltage calibration debug message with four 16-bit readings and a
 * timestamp, held both as named fields and as the base class's byte buffer. The byte-array
 * constructor registers the fields and then decodes the buffer into them. The value constructor
 * registers the fields with their values and then encodes them into the buffer. Each property
 * setter updates one field and re-encodes the whole buffer. XML reading and writing go through
 * these same properties.
 */
using System;
using System.Globalization;
using System.Xml;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v57.Message;
using SOLRINEX.Framework.Protocol.Unit.v57.Message.Field;
using SOLRINEX.Framework.Utils.Time;
 
namespace SOLRINEX.Framework.Protocol.Unit.v57.Messages.U2H
{
    public class U2HVoltageCalibDebugMessage : BaseU2HMessage, IU2HVoltageCalibDebugMessage
    {
        #region Private and Static members

        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.VoltageCalibDebug.Command;
        /// <summary>
        /// Payload size is the sum of the four field sizes plus a fixed 7 bytes; ConstantSize adds
        /// it to the base class's size.
        /// </summary>
        private static readonly int UNIT_U2H_VOLTAGE_CALIB_DEBUG_MESSAGE_SIZE = Fields.CalibX.Size + Fields.CalibY.Size + Fields.Voltage.Size + Fields.VoltageAvg.Size + 6 + 1;

        #endregion

        #region Constructors

        /// <summary>
        /// Chains to the value constructor with unit id 0, all readings 0 and the current time, so
        /// a default instance already has an encoded buffer.
        /// </summary>
        public U2HVoltageCalibDebugMessage() : this(0, 0, 0, 0, 0, FastDateTime.Now) {}

        /// <summary>
        /// The fields are registered before BufferToFields so the decode has fields to fill; they
        /// are registered in the same order as in the value constructor.
        /// </summary>
        public U2HVoltageCalibDebugMessage(byte[] bytarSSNBiasMessage) : base(COMMAND, bytarSSNBiasMessage, false)
        {
            AddField(new UnitMessageFieldShort(Fields.CalibX.Name));
            AddField(new UnitMessageFieldShort(Fields.CalibY.Name));
            AddField(new UnitMessageFieldShort(Fields.Voltage.Name));
            AddField(new UnitMessageFieldShort(Fields.VoltageAvg.Name));
            AddField(new TimeStampField("TimeStamp"));
            BufferToFields();
        }

        /// <summary>
        /// The base class is sized from COMMAND.DataLength, and FieldsToBuffer then writes the
        /// given values into that buffer.
        /// </summary>
        public U2HVoltageCalibDebugMessage(uint uiUnitId, short shCalibX, short shCalibY, short shVoltage, short sgVoltageAvg, DateTime dtTimeStamp)
            : base(COMMAND, COMMAND.DataLength, uiUnitId, false)
        {
            AddField(new UnitMessageFieldShort(Fields.CalibX.Name, shCalibX));
            AddField(new UnitMessageFieldShort(Fields.CalibY.Name, shCalibY));
            AddField(new UnitMessageFieldShort(Fields.Voltage.Name, shVoltage));
            AddField(new UnitMessageFieldShort(Fields.VoltageAvg.Name, sgVoltageAvg));
            AddField(new TimeStampField(dtTimeStamp));
            FieldsToBuffer();
        }

        #endregion

        #region Properties

        /// <summary>
        /// The setters are private and are used by ReadXml; like the public TimeStamp setter, each
        /// one re-encodes the buffer after changing its field.
        /// </summary>
        public short CalibX { get { return (short)this[Fields.CalibX.Name].GetValue(); } private set { ((UnitMessageFieldShort)this[Fields.CalibX.Name]).SetValue(value); FieldsToBuffer();
            }
        }

        public short CalibY { get { return (short)this[Fields.CalibY.Name].GetValue(); } private set { ((UnitMessageFieldShort)this[Fields.CalibY.Name]).SetValue(value); FieldsToBuffer();
            }
        }

        public short Voltage { get { return (short)this[Fields.Voltage.Name].GetValue(); } private set { ((UnitMessageFieldShort)this[Fields.Voltage.Name]).SetValue(value); FieldsToBuffer();
            }
        }

        public short VoltageAvg { get { return (short)this[Fields.VoltageAvg.Name].GetValue(); } private set { ((UnitMessageFieldShort)this[Fields.VoltageAvg.Name]).SetValue(value); FieldsToBuffer();
            }
        }

        public DateTime TimeStamp { get { return (DateTime)this["TimeStamp"].GetValue(); } set { ((TimeStampField)this["TimeStamp"]).SetValue(value); FieldsToBuffer();
            }
        }

        /// <summary>
        /// Reports the validity flag that TimeStampField keeps for the decoded or assigned time.
        /// </summary>
        public bool IsValidTimeStamp { get { return ((TimeStampField)this["TimeStamp"]).IsValid; } }

        public override int ConstantSize
        {
            get
            {
                return base.ConstantSize + UNIT_U2H_VOLTAGE_CALIB_DEBUG_MESSAGE_SIZE;
            }
        }
        #endregion

        #region XML
        /// <summary>
        /// The base part is read first, then the reader moves to the command element. Int16.Parse
        /// uses the current culture and throws if an attribute is missing, is not a number, or is
        /// outside -32768..32767.
        /// </summary>
        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(Command.Name);
            CalibX = Int16.Parse(reader.GetAttribute(Fields.CalibX.Name));
            CalibY = Int16.Parse(reader.GetAttribute(Fields.CalibY.Name));
            Voltage = Int16.Parse(reader.GetAttribute(Fields.Voltage.Name));
            VoltageAvg = Int16.Parse(reader.GetAttribute(Fields.VoltageAvg.Name));
            // The timestamp is parsed in round-trip form under the invariant culture; values in the
            // older current-culture form are still parsed with the current culture.
            string strTimeStamp = reader.GetAttribute("TimeStamp");
            DateTime dtTimeStamp;
            // If neither the exact round-trip parse nor DateTime.Parse succeeds, the exception
            // from DateTime.Parse propagates and TimeStamp keeps its previous value.
            TimeStamp = DateTime.TryParseExact(strTimeStamp, "o", CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out dtTimeStamp) ? dtTimeStamp : DateTime.Parse(strTimeStamp);
        }

        /// <summary>
        /// Writes an element named after the command, which is the element ReadXml looks for, with
        /// each reading written as a decimal attribute.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(Command.Name);
            writer.WriteAttributeString(Fields.CalibX.Name, CalibX.ToString());
            writer.WriteAttributeString(Fields.CalibY.Name, CalibY.ToString());
            writer.WriteAttributeString(Fields.Voltage.Name, Voltage.ToString());
            writer.WriteAttributeString(Fields.VoltageAvg.Name, VoltageAvg.ToString());
            // The DateTime is written in round-trip form under the invariant culture, so ReadXml
            // can parse it back on any machine.
            writer.WriteAttributeString("TimeStamp", TimeStamp.ToString("o", CultureInfo.InvariantCulture));
            writer.WriteEndElement();
        } 
        #endregion
    }
}
