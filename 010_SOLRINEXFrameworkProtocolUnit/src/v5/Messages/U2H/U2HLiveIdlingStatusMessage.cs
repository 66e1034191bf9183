/*
 * Carries a unit-to-host live idling status as a fixed-length byte buffer mirrored by named
 * fields: a session number, an idling serial number, an event duration and a 4-byte timestamp. The
 * value constructor fills the fields and encodes them with FieldsToBuffer. The byte-array
 * constructor registers empty fields in the same order and decodes them with BufferToFields. Each
 * setter writes its field and re-encodes the buffer. Unlike the event message, the time is a field
 * of its own, looked up by the name "TimeStamp", and its validity feeds IsValid.
 */
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v5.Message;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;
using static SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields;
using SOLRINEX.Framework.Utils.Time;
using System;
using System.Globalization;
using System.Xml;
using System.Xml.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message.Field;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H
{
    public class U2HLiveIdlingStatusMessage : BaseU2HMessage, IU2HLiveIdlingStatusMessage  
    {
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.LiveIdlingStatus.Command;
        /// <summary>
        /// Length is one extra byte plus the three ushort field sizes and the timestamp bytes.
        /// Because it is a sum, the order of the terms does not have to follow the field order.
        /// </summary>
        protected static readonly int UNIT_U2H_LIVE_IDLING_STATUS_MESSAGE_SIZE = 1 +
                                                                                SSN.Size +
                                                                                Fields.EventDuration.Size +
                                                                                Fields.IdlingSerialNumber.Size +
                                                                                4;// Time Stamp
        
        public ushort EventDuration
        {
            get { return (ushort)this[Fields.EventDuration.Name].GetValue(); }
            private set
            {
                ((UnitMessageFieldUShort)this[Fields.EventDuration.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }
        public ushort IdlingSerialNumber
        {
            get { return (ushort)this[Fields.IdlingSerialNumber.Name].GetValue(); }
            private set
            {
                ((UnitMessageFieldUShort)this[Fields.IdlingSerialNumber.Name]).SetValue(value);
                // As with every setter here, the buffer is rebuilt right after the field changes.
                FieldsToBuffer();
            }
        }


        /// <summary>
        /// Same int-over-ushort mapping as the event message: the setter's cast keeps only the low
        /// 16 bits.
        /// </summary>
        public int UnitSessionSN
        {
            get { return Convert.ToInt32(this[Fields.SSN.Name].GetValue()); }
            private set
            {
                ((UnitMessageFieldUShort)this[Fields.SSN.Name]).SetValue((ushort)value);
                FieldsToBuffer();
            }
        }


        /// <summary>
        /// Defaults to zero numbers and the current time from FastDateTime.Now, so a default-built
        /// message already carries a timestamp.
        /// </summary>
        public U2HLiveIdlingStatusMessage()
            : this(0,0,0,0, FastDateTime.Now)
        {
        }

        public U2HLiveIdlingStatusMessage(uint uiUnitId,
                                        ushort unitSessionNumber,
                                        ushort idlingSerialNumber,
                                        ushort eventDuration,
                                        DateTime dtTimeStamp)
            : base(COMMAND, (short)UNIT_U2H_LIVE_IDLING_STATUS_MESSAGE_SIZE, uiUnitId)
        {
            // The serial number comes before the duration here, unlike the size sum. This AddField
            // order must match the byte-array constructor.
            AddField(new UnitMessageFieldUShort(Fields.SSN.Name, unitSessionNumber));
            AddField(new UnitMessageFieldUShort(Fields.IdlingSerialNumber.Name, idlingSerialNumber));
            AddField(new UnitMessageFieldUShort(Fields.EventDuration.Name, eventDuration));
            AddField(new UnixTimeStampField(dtTimeStamp));
            FieldsToBuffer();
        }
        public U2HLiveIdlingStatusMessage(byte[] LiveIdlingStatusMessage)
            : base(COMMAND, LiveIdlingStatusMessage)
        {
            // Empty fields in the encoded order; BufferToFields decodes the received bytes into
            // them, so it must follow the last AddField.
            AddField(new UnitMessageFieldUShort(Fields.SSN.Name));
            AddField(new UnitMessageFieldUShort(Fields.IdlingSerialNumber.Name));
            AddField(new UnitMessageFieldUShort(Fields.EventDuration.Name));
            AddField(new UnixTimeStampField("TimeStamp"));
            BufferToFields();
        }

        public override bool IsValid
        {
            // Valid only when the base checks pass and the timestamp field reports itself valid.
            get { return base.IsValid && IsValidTimeStamp; }
        }

        public DateTime TimeStamp
        {
            get
            {
                // Finds the timestamp field by the literal name "TimeStamp", the same name used by
                // the byte-array constructor and the XML attribute.
                return (DateTime)this["TimeStamp"].GetValue();
            }

            // Public, unlike the other setters; it writes the field and then re-encodes the
            // buffer.
            set
            {
                ((UnixTimeStampField)this["TimeStamp"]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public bool IsValidTimeStamp
        {

            get
            {
                return ((ITimeStampField)this["TimeStamp"]).IsValid;
            }
        }
        #region Xml
        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(COMMAND.Name);
            // Attributes are read in the order WriteXml writes them, and each assignment
            // re-encodes the buffer. A missing attribute makes Parse throw.
            UnitSessionSN = int.Parse(reader.GetAttribute(Fields.SSN.Name));
            IdlingSerialNumber = ushort.Parse(reader.GetAttribute(Fields.IdlingSerialNumber.Name));
            EventDuration = ushort.Parse(reader.GetAttribute(Fields.EventDuration.Name));
            // Parsed with the invariant culture, as WriteXml writes it, so it reads back on any machine.
            TimeStamp = DateTime.Parse(reader.GetAttribute("TimeStamp"), CultureInfo.InvariantCulture);             
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(COMMAND.Name);
            writer.WriteAttributeString(Fields.SSN.Name, UnitSessionSN.ToString());
            writer.WriteAttributeString(Fields.IdlingSerialNumber.Name, IdlingSerialNumber.ToString());
            writer.WriteAttributeString(Fields.EventDuration.Name, EventDuration.ToString());
            // DateTime.ToString uses the invariant culture and drops sub-second precision, which the
            // 4-byte Unix timestamp does not hold anyway.
            writer.WriteAttributeString("TimeStamp", TimeStamp.ToString(CultureInfo.InvariantCulture));
            // Only one element is written; unlike the event message, there is no nested child.
            writer.WriteEndElement();
        }
        #endregion
    }
}
