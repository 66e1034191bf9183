/*
 * Models the unit-to-host backing start message: a source byte, a session number, a parked time
 * and one location. One constructor builds the fields from values and serializes them. The other
 * parses a received byte array into the same four fields, registered in the same order. Private
 * setters update a field and then re-serialize, which ReadXml uses to keep the buffer in step with
 * the parsed XML. The timestamp lives inside the single location.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v57.Message;
using SOLRINEX.Framework.Protocol.Unit.v57.Message.Field;
using static SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields;
using Field = SOLRINEX.Framework.Protocol.Unit.v57.Message.Field;
using MessageFields = SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields;

namespace SOLRINEX.Framework.Protocol.Unit.v57.Messages.U2H
{
    public class U2HBackingStartMessage : BaseU2HMessage, IU2HBackingStartMessage
    {
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.BackingStart.Command;

        /// <summary>
        /// Body length is the command byte plus the four field sizes. The ConstantSize override
        /// below also adds it to the base class's count.
        /// </summary>
        protected static readonly int UNIT_U2H_BACKING_START_MESSAGE_SIZE =
            1 + // command
            MessageFields.Source.Size +
            SSN.Size +
            MessageFields.TimeParked.Size +
            LocationData.Size;

        #region IU2HBackingStartMessage Members

        public U2HBackingStartMessage()
            : this(0u, 0, 0, 0, null)
        {
        }

        public U2HBackingStartMessage(uint uiUnitId, byte source, ushort unitSessionNumber, ushort timeParked, ILocation location)
            : base(COMMAND, (short) UNIT_U2H_BACKING_START_MESSAGE_SIZE, uiUnitId, false)
        {
            // The order of these fields fixes the byte layout and must match the parsing
            // constructor below.
            AddField(new UnitMessageFieldByte(MessageFields.Source.Name, source));
            AddField(new UnitMessageFieldUShort(SSN.Name, unitSessionNumber));
            AddField(new UnitMessageFieldUShort(MessageFields.TimeParked.Name, timeParked));
            AddField(new LocationDataField(LocationData.Name, location));

            // turns the fields into a byte[]
            FieldsToBuffer();
        }

        public U2HBackingStartMessage(byte[] BackingStartMessage)
            : base(COMMAND, BackingStartMessage, false)
        {
            // Fields are registered empty so that BufferToFields can fill them from the array
            // given to the base class.
            AddField(new UnitMessageFieldByte(MessageFields.Source.Name));
            AddField(new UnitMessageFieldUShort(SSN.Name));
            AddField(new UnitMessageFieldUShort(MessageFields.TimeParked.Name));
            AddField(new LocationDataField(LocationData.Name));

            BufferToFields();
        }

        #region Properties

        public byte Source
        {
            get { return (byte) this[MessageFields.Source.Name].GetValue(); }
            private set
            {
                ((UnitMessageFieldByte) this[MessageFields.Source.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public int UnitSessionSN
        {
            get { return Convert.ToInt32(this[SSN.Name].GetValue()); }
            // The session number is held as a ushort, so the cast narrows the int. In an unchecked
            // context 65536 becomes 0.
            private set
            {
                ((UnitMessageFieldUShort) this[SSN.Name]).SetValue((ushort) value);
                FieldsToBuffer();
            }
        }

        public ushort TimeParked
        {
            get { return (ushort) this[MessageFields.TimeParked.Name].GetValue(); }
            private set
            {
                ((UnitMessageFieldUShort) this[MessageFields.TimeParked.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        #endregion

        #endregion

        #region IU2HLocationMessage Members

        public ILocation Location
        {
            get { return (ILocation) this[LocationData.Name].GetValue(); }
            private set
            {
                ((LocationDataField) this[LocationData.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        #endregion

        /// <summary>
        /// Adds this message's fixed body length to whatever the base class counts.
        /// </summary>
        public override int ConstantSize
        {
            get { return base.ConstantSize + UNIT_U2H_BACKING_START_MESSAGE_SIZE; }
        }

        /// <summary>
        /// Goes thru the standard validation and adds a validity
        /// check of the DateTime
        /// </summary>
        public override bool IsValid
        {
            get { return base.IsValid && IsValidTimeStamp; }
        }

        #region ITimeStampMessage Members

        public DateTime TimeStamp
        {
            get { return Location.Timestamp; }
            // The location is fetched and its timestamp set. It is then assigned back so that the
            // Location setter re-serializes the buffer with the new time.
            set { var location = Location; location.Timestamp = value; Location = location; }
        }

        #endregion

        #region ITimeStampMessage Members

        public bool IsValidTimeStamp
        {
            get { return Location.IsValidTimestamp; }
        }

        #endregion

        #region IXmlSerializable Members

        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);

            reader.ReadToElement(COMMAND.Name);

            // Each attribute is parsed strictly. A missing attribute, or a value out of range such
            // as a source of 256, makes Parse throw before any field changes.
            Source = byte.Parse(reader.GetAttribute(MessageFields.Source.Name));
            UnitSessionSN = int.Parse(reader.GetAttribute(SSN.Name));
            TimeParked = ushort.Parse(reader.GetAttribute(MessageFields.TimeParked.Name));

            // No child element is searched for here: Location.ReadXml starts from the reader's
            // current position inside the command element.
            var loc = new Field.Location();
            loc.ReadXml(reader);
            Location = loc;
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);

            writer.WriteStartElement(COMMAND.Name);

            writer.WriteAttributeString(MessageFields.Source.Name, Source.ToString());
            writer.WriteAttributeString(SSN.Name, UnitSessionSN.ToString());
            writer.WriteAttributeString(MessageFields.TimeParked.Name, TimeParked.ToString());
            // The location is written directly inside the command element with no wrapper element,
            // which is the layout ReadXml reads back.
            Location.WriteXml(writer);
            writer.WriteEndElement();
        }

        #endregion
    }
}
