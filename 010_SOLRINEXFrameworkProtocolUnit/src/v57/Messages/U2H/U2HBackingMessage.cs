/*
 * Models the unit-to-host backing message. Its body is a source byte, a session number, a parked
 * time and three locations: start, maximum and end. Both constructors register the same six fields
 * in the same order. One fills them from values and serializes them into the buffer, and the other
 * parses a received byte array into them. Each private setter writes its field and then
 * re-serializes, so the buffer follows every change made through them, and ReadXml relies on this
 * when it assigns parsed values. The end location also serves as the message's location and
 * carries its timestamp.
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
    public class U2HBackingMessage : BaseU2HMessage, IU2HBackingMessage
    {
        #region Static and private members

        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.Backing.Command;

        /// <summary>
        /// Fixed body length is one command byte plus the sizes of the six fields. It is passed to
        /// the base constructor as the message length when the message is built from values.
        /// </summary>
        protected static readonly int UNIT_U2H_BACKING_END_MESSAGE_SIZE =
            1 + // command
            MessageFields.Source.Size +
            SSN.Size +
            MessageFields.TimeParked.Size +
            StartLocationData.Size +
            MaxLocationData.Size +
            EndLocationData.Size;

        #endregion

        #region IU2HBackingMessage Members

        #region ctors

        /// <summary>
        /// Builds a message with unit id 0, zero counters and null locations. How a null location
        /// is encoded is left to LocationDataField.
        /// </summary>
        public U2HBackingMessage()
            : this(0u, 0, 0, 0, null, null, null)
        {
        }

        public U2HBackingMessage(uint uiUnitId, byte source, ushort unitSessionNumber, ushort timeParked,
                                 ILocation startLocation, ILocation maxLocation, ILocation endLocation)
            : base(COMMAND, (short) UNIT_U2H_BACKING_END_MESSAGE_SIZE, uiUnitId, false)
        {
            // The order of these calls fixes the byte layout. It has to match the order in the
            // parsing constructor, or BufferToFields would read bytes into the wrong fields.
            AddField(new UnitMessageFieldByte(MessageFields.Source.Name, source));
            AddField(new UnitMessageFieldUShort(SSN.Name, unitSessionNumber));
            AddField(new UnitMessageFieldUShort(MessageFields.TimeParked.Name, timeParked));
            AddField(new LocationDataField(StartLocationData.Name, startLocation));
            AddField(new LocationDataField(MaxLocationData.Name, maxLocation));
            AddField(new LocationDataField(EndLocationData.Name, endLocation));

            // turns the fields into a byte[]
            FieldsToBuffer();
        }

        public U2HBackingMessage(byte[] BackingEndMessage)
            : base(COMMAND, BackingEndMessage, false)
        {
            // Fields are registered empty before BufferToFields, which fills them from the byte
            // array handed to the base class.
            AddField(new UnitMessageFieldByte(MessageFields.Source.Name));
            AddField(new UnitMessageFieldUShort(SSN.Name));
            AddField(new UnitMessageFieldUShort(MessageFields.TimeParked.Name));
            AddField(new LocationDataField(StartLocationData.Name));
            AddField(new LocationDataField(MaxLocationData.Name));
            AddField(new LocationDataField(EndLocationData.Name));

            BufferToFields();
        }

        #endregion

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
            // The value is stored as a ushort, so the getter widens it to an int in the range 0 to
            // 65535.
            get { return Convert.ToInt32(this[SSN.Name].GetValue()); }
            // The int is narrowed by the ushort cast. In an unchecked context a value such as
            // 70000 wraps to 4464 (70000 - 65536).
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

        /// <summary>
        /// Location consumers get the end position. TimeStamp and IsValidTimeStamp read through
        /// this property, so both reflect the end location.
        /// </summary>
        public ILocation Location
        {
            get { return EndLocation; }
        }

        #endregion

        #region IU2HBackingMessage Members

        public ILocation StartLocation
        {
            get { return (ILocation) this[StartLocationData.Name].GetValue(); }
            private set
            {
                ((LocationDataField) this[StartLocationData.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        #endregion

        #region IU2HBackingMessage Members

        public ILocation MaxLocation
        {
            get { return (ILocation) this[MaxLocationData.Name].GetValue(); }
            private set
            {
                ((LocationDataField) this[MaxLocationData.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        #endregion

        #region IU2HBackingMessage Members

        public ILocation EndLocation
        {
            get { return (ILocation) this[EndLocationData.Name].GetValue(); }
            private set
            {
                ((LocationDataField) this[EndLocationData.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        #endregion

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
            // The end location is fetched, its timestamp is changed, and it is assigned back
            // through the EndLocation setter. That setter's FieldsToBuffer call puts the new time
            // into the byte buffer.
            set { var endLocation = EndLocation; endLocation.Timestamp = value; EndLocation = endLocation; }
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

            // Skips past what the base class reads to this message's own element, whose attributes
            // hold the three scalar fields. Parse throws if an attribute is missing or out of
            // range.
            reader.ReadToElement(COMMAND.Name);

            Source = byte.Parse(reader.GetAttribute(MessageFields.Source.Name));
            UnitSessionSN = int.Parse(reader.GetAttribute(SSN.Name));
            TimeParked = ushort.Parse(reader.GetAttribute(MessageFields.TimeParked.Name));

            // Each location is read from its own named child element into a fresh Location, then
            // assigned through its setter so the buffer is rebuilt. The three elements are sought
            // in the order WriteXml emits them.
            reader.ReadToElement(StartLocationData.Name);
            var startLoc = new Field.Location();
            startLoc.ReadXml(reader);
            StartLocation = startLoc;

            reader.ReadToElement(MaxLocationData.Name);
            var maxLoc = new Field.Location();
            maxLoc.ReadXml(reader);
            MaxLocation = maxLoc;

            reader.ReadToElement(EndLocationData.Name);
            var endLoc = new Field.Location();
            endLoc.ReadXml(reader);
            EndLocation = endLoc;
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);

            // The three location elements are nested inside the command element, which the final
            // WriteEndElement closes. ReadXml expects this layout.
            writer.WriteStartElement(COMMAND.Name);
            writer.WriteAttributeString(MessageFields.Source.Name, Source.ToString());
            writer.WriteAttributeString(SSN.Name, UnitSessionSN.ToString());
            writer.WriteAttributeString(MessageFields.TimeParked.Name, TimeParked.ToString());
            writer.WriteStartElement(StartLocationData.Name);
            StartLocation.WriteXml(writer);
            writer.WriteEndElement();
            writer.WriteStartElement(MaxLocationData.Name);
            MaxLocation.WriteXml(writer);
            writer.WriteEndElement();
            writer.WriteStartElement(EndLocationData.Name);
            EndLocation.WriteXml(writer);
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        #endregion
    }
}
