/*
 * Carries a unit-to-host live idling event both as a fixed-length byte buffer and as named fields:
 * a session number, an idling status byte, an event duration, an idling serial number and a
 * location record. The value constructor fills the fields and encodes them with FieldsToBuffer.
 * The byte-array constructor registers empty fields in the same order and decodes them with
 * BufferToFields. Each property setter writes one field and then re-encodes the buffer, so fields
 * and bytes stay in step. The event time and its validity come from the location record, and
 * ReadXml mirrors the element layout that WriteXml produces.
 */
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v5.Message;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;
using static SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields;
using SOLRINEX.Framework.Utils.Time;
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H
{
    public class U2HLiveIdlingEventMessage : BaseU2HMessage, IU2HLiveIdlingEventMessage
    {
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.LiveIdlingEvent.Command;
        /// <summary>
        /// Total encoded length is one extra byte plus the size of each of the five fields. It is
        /// passed to the base constructor as a short, so changing any field size here changes the
        /// expected message length.
        /// </summary>
        protected static readonly int UNIT_U2H_LIVE_IDLING_EVENT_MESSAGE_SIZE = 1 +
                                                                                SSN.Size +
                                                                                Fields.LiveIdlingStatus.Size +
                                                                                Fields.EventDuration.Size +
                                                                                Fields.IdlingSerialNumber.Size +
                                                                                LocationData.Size;

        public byte LiveIdlingStatus
        {
            get { return (byte)this[Fields.LiveIdlingStatus.Name].GetValue(); }
            private set
            {
                ((UnitMessageFieldByte)this[Fields.LiveIdlingStatus.Name]).SetValue(value);
                // Re-encoding after every write keeps the byte buffer in step with the field. The
                // setter is private, so after construction only ReadXml can change this value.
                FieldsToBuffer();
            }
        }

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
                FieldsToBuffer();
            }
        }
        /// <summary>
        /// Holds the whole location record; the TimeStamp setter depends on writing it back through
        /// this private setter.
        /// </summary>
        public ILocation Location
        {
            get { return (ILocation)this[Fields.LocationData.Name].GetValue(); }
            private set
            {
                ((LocationDataField)this[Fields.LocationData.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }


        /// <summary>
        /// Exposed as an int but stored as a ushort. The getter widens the stored value, while the
        /// setter's cast keeps only the low 16 bits, so 70000 would be stored as 4464.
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
        /// Builds a message with every numeric field at zero and no location, sized at the full
        /// fixed length.
        /// </summary>
        public U2HLiveIdlingEventMessage()
            : this(0, 0, 0, 0, 0, null)
        {
        }

        public U2HLiveIdlingEventMessage(uint uiUnitId,
                                        ushort unitSessionNumber,
                                        byte liveIdlingStatus,
                                        ushort eventDuration,
                                        ushort idlingSerialNumber,
                                        ILocation location)
            : base(COMMAND, (short)UNIT_U2H_LIVE_IDLING_EVENT_MESSAGE_SIZE, uiUnitId)
        {
            // Fields are added in the same order as in the byte-array constructor; keep the two
            // lists aligned when adding or reordering fields.
            AddField(new UnitMessageFieldUShort(Fields.SSN.Name, unitSessionNumber));
            AddField(new UnitMessageFieldByte(Fields.LiveIdlingStatus.Name, liveIdlingStatus));
            AddField(new UnitMessageFieldUShort(Fields.EventDuration.Name, eventDuration));
            AddField(new UnitMessageFieldUShort(Fields.IdlingSerialNumber.Name, idlingSerialNumber));
            AddField(new LocationDataField(Fields.LocationData.Name, location));
            // Encodes the just-added values into the buffer that the base constructor sized from
            // the length constant.
            FieldsToBuffer();
        }
        public U2HLiveIdlingEventMessage(byte[] LiveIdlingEventMessage)
            : base(COMMAND, LiveIdlingEventMessage)
        {
            // Fields start empty here and are filled from the received bytes by BufferToFields,
            // which must run after the last AddField.
            AddField(new UnitMessageFieldUShort(Fields.SSN.Name));
            AddField(new UnitMessageFieldByte(Fields.LiveIdlingStatus.Name));
            AddField(new UnitMessageFieldUShort(Fields.EventDuration.Name));
            AddField(new UnitMessageFieldUShort(Fields.IdlingSerialNumber.Name));
            AddField(new LocationDataField(Fields.LocationData.Name));
            BufferToFields();
        }
        public override bool IsValid
        {
            // A message counts as valid only when the base checks pass and the location's
            // timestamp is valid too.
            get { return base.IsValid && IsValidTimeStamp; }
        }

        public DateTime TimeStamp
        {
            get
            {
                // There is no timestamp field of its own; the time is read from the location
                // record.
                return Location.Timestamp;
            }

            set
            {
                // The location is a decoded copy, so it is changed and written back, which
                // rebuilds the byte buffer.
                var location = Location;
                location.Timestamp = value;
                Location = location;
            }
        }

        public bool IsValidTimeStamp
        {

            get
            {
                // Defers to the location record's own timestamp check.
                return Location.IsValidTimestamp;
            }
        }
        #region Xml
        public override void ReadXml(XmlReader reader)
        {
            // Reads the base content first, then moves to the command element whose attributes
            // carry the numeric fields.
            base.ReadXml(reader);
            reader.ReadToElement(COMMAND.Name);
            // Each assignment goes through a private setter and re-encodes the buffer. Parse
            // throws if an attribute is missing or out of range, so a status of 300 fails
            // byte.Parse.
            UnitSessionSN = int.Parse(reader.GetAttribute(Fields.SSN.Name));
            LiveIdlingStatus = byte.Parse(reader.GetAttribute(Fields.LiveIdlingStatus.Name));
            EventDuration = ushort.Parse(reader.GetAttribute(Fields.EventDuration.Name));
            IdlingSerialNumber = ushort.Parse(reader.GetAttribute(Fields.IdlingSerialNumber.Name));
            reader.ReadToElement(Fields.LocationData.Name);
            // The location is read into a fresh Location object from the nested element that
            // WriteXml writes, then assigned as a whole.
            var location = new Message.Field.Location();
            location.ReadXml(reader);
            Location = location;
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            // Writes one attribute per numeric field, with the location nested in its own child
            // element, which is the layout ReadXml expects.
            writer.WriteStartElement(COMMAND.Name);
            writer.WriteAttributeString(Fields.SSN.Name, UnitSessionSN.ToString());
            writer.WriteAttributeString(Fields.LiveIdlingStatus.Name, LiveIdlingStatus.ToString());
            writer.WriteAttributeString(Fields.EventDuration.Name, EventDuration.ToString());
            writer.WriteAttributeString(Fields.IdlingSerialNumber.Name, IdlingSerialNumber.ToString());

            writer.WriteStartElement(Fields.LocationData.Name);
            ((IXmlSerializable)Location).WriteXml(writer);
            // Closes the location element before the command element, matching the two start
            // calls.
            writer.WriteEndElement();

            writer.WriteEndElement();
        }
        #endregion
    }
}
