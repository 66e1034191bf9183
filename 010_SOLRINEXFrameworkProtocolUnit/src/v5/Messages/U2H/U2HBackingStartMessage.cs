/*
 * Models the unit-to-host message that reports the start of a backing movement: a source byte, a
 * session number, a parked time and one location. It converts the message between typed fields, a
 * byte buffer and XML. The value constructor packs the fields into the buffer, while the byte
 * constructor declares empty fields and unpacks received bytes into them. Each private setter
 * changes one field and rebuilds the buffer. The timestamp and its validity come from the
 * location, and the constant size adds this message's payload to the base size.
 */
using System;
using System.Data;
using System.Xml;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.v5.Message;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Interface;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H
{
    public class U2HBackingStartMessage : BaseU2HMessage, IU2HBackingStartMessage
    {
        #region Private Member Variables

        /// <summary>
        /// Command used by both constructors and as the XML element name in ReadXml and WriteXml.
        /// </summary>
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.BackingStart.Command;
        /// <summary>
        /// Payload length: 1 plus the four field sizes, listed in the order the constructors add
        /// them; it feeds both the base constructor and ConstantSize.
        /// </summary>
        protected static readonly int UNIT_U2H_BACKING_START_MESSAGE_SIZE = 1 + 
            Fields.Source.Size + 
            Fields.SSN.Size + 
            Fields.TimeParked.Size + 
            Fields.LocationData.Size;

        #endregion

        #region Public Methods

        /// <summary>
        /// Parameterless instance with zero values and a null location, which ReadXml can then
        /// fill.
        /// </summary>
        public U2HBackingStartMessage() : this(0, 0, 0, 0, null)
        {
        }
        
        public U2HBackingStartMessage(uint uiUnitId, byte source, ushort unitSessionNumber, ushort timeParked, ILocation location)
            : base(COMMAND, (short)UNIT_U2H_BACKING_START_MESSAGE_SIZE, uiUnitId, false)
        {
            // Same field order as the byte constructor and the size sum; keep them matched.
            AddField(new UnitMessageFieldByte(Fields.Source.Name, source));
            AddField(new UnitMessageFieldUShort(Fields.SSN.Name, unitSessionNumber));
            AddField(new UnitMessageFieldUShort(Fields.TimeParked.Name, timeParked));
            AddField(new LocationDataField(Fields.LocationData.Name, location));
            FieldsToBuffer();
        }

        public U2HBackingStartMessage(byte[] BackingStartMessage)
            : base(COMMAND, BackingStartMessage, false)
        {
            // Empty fields, filled from the received bytes by BufferToFields.
            AddField(new UnitMessageFieldByte(Fields.Source.Name));
            AddField(new UnitMessageFieldUShort(Fields.SSN.Name));
            AddField(new UnitMessageFieldUShort(Fields.TimeParked.Name));
            AddField(new LocationDataField(Fields.LocationData.Name));
            BufferToFields();
        }

        #endregion

        #region Public Properties 
        public byte Source
        {
            get { return (byte)this[Fields.Source.Name].GetValue(); }
            private set
            {
                ((UnitMessageFieldByte)this[Fields.Source.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// The setter casts to ushort, so outside 0 to 65535 the value wraps in an unchecked
        /// context, e.g. 70000 becomes 4464.
        /// </summary>
        public Int32 UnitSessionSN
        {
            get { return Convert.ToInt32(this[Fields.SSN.Name].GetValue()); }
            private set
            {
                ((UnitMessageFieldUShort)this[Fields.SSN.Name]).SetValue((ushort)value);
                FieldsToBuffer();
            }
        }

        public ushort TimeParked
        {
            get { return (ushort)this[Fields.TimeParked.Name].GetValue(); }
            private set
            {
                ((UnitMessageFieldUShort)this[Fields.TimeParked.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public ILocation Location
        {
            get { return (ILocation)this[Fields.LocationData.Name].GetValue(); }
            private set
            {
                ((LocationDataField)this[Fields.LocationData.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        #region IGRTConstantSizeMessage Members
        /// <summary>
        /// Adds this message's payload size to the base constant size.
        /// </summary>
        public override int ConstantSize
        {
            get { return base.ConstantSize + UNIT_U2H_BACKING_START_MESSAGE_SIZE; }
        }
        #endregion

        /// <summary>
        /// Fails validation when the location timestamp is invalid, even if the base checks pass.
        /// </summary>
        public override bool IsValid
        {
            get { return base.IsValid && IsValidTimeStamp; }
        }

        #region ITimeStampMessage Members

        public DateTime TimeStamp
        {
            get { return Location.Timestamp; }
            // The location is a decoded copy, so it is changed and written back, which rebuilds
            // the buffer.
            set { var location = Location; location.Timestamp = value; Location = location; }
        }

        public bool IsValidTimeStamp
        {
            get { return Location.IsValidTimestamp; }
        }

        #endregion
        #endregion
        #region Implementation of IXmlSerializable

        /// <summary>
        /// Deserializes the message from an XML-encoded string.
        /// </summary>
        /// <param name="reader">A <see cref="System.Xml.XmlReader"/> used to parse the XML string and build the message.</param>
        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);

            reader.ReadToElement(COMMAND.Name);

            // Parse throws on a missing or malformed attribute; each setter rebuilds the buffer.
            Source = byte.Parse(reader.GetAttribute(Fields.Source.Name));
            UnitSessionSN = int.Parse(reader.GetAttribute(Fields.SSN.Name));
            TimeParked = ushort.Parse(reader.GetAttribute(Fields.TimeParked.Name));
            // The location is read straight after the attributes with no wrapping element,
            // matching WriteXml, which writes it directly inside the command element.
            Location location = new Location();
            location.ReadXml(reader);
            Location = location;
        }

        /// <summary>
        /// Serializes the message into an XML-encoded string.
        /// </summary>
        /// <param name="writer">A <see cref="System.Xml.XmlWriter"/> used to write the XML-encoded string</param>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(COMMAND.Name);

            writer.WriteAttributeString(Fields.Source.Name, Source.ToString());
            writer.WriteAttributeString(Fields.SSN.Name, UnitSessionSN.ToString());
            writer.WriteAttributeString(Fields.TimeParked.Name, this.TimeParked.ToString());
            // The attributes come first because XmlWriter accepts none once child content has
            // started.
            Location.WriteXml(writer);

            // Closes the command element opened above.
            writer.WriteEndElement();
        }

        #endregion
    }
}
