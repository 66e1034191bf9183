/*
 * Models the unit-to-host message that reports a backing movement: a source byte, a session
 * number, a parked time and three locations (start, max and end). It converts the message between
 * typed fields, a byte buffer and XML. The value constructor packs the fields into the buffer, and
 * the byte constructor declares empty fields and unpacks received bytes into them. Every private
 * setter writes one field and then rebuilds the buffer, so fields and bytes stay in step while
 * ReadXml fills them. The timestamp and its validity come from the end location.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.v5.Message;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Interface;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
    
namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H
{
    public class U2HBackingMessage : BaseU2HMessage, IU2HBackingMessage
    {
        #region Private Member Variables

        /// <summary>
        /// Command shared by both constructors and used as the XML element name in ReadXml and
        /// WriteXml.
        /// </summary>
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.Backing.Command;
        /// <summary>
        /// Payload length passed to the base constructor: 1 plus the sizes of the six fields,
        /// listed in the order the constructors add them, so adding or resizing a field means
        /// changing this sum too.
        /// </summary>
        protected static readonly int UNIT_U2H_BACKING_END_MESSAGE_SIZE = 1 + 
            Fields.Source.Size + 
            Fields.SSN.Size + 
            Fields.TimeParked.Size + 
            Fields.StartLocationData.Size + 
            Fields.MaxLocationData.Size + 
            Fields.EndLocationData.Size;

        #endregion

        #region Public Methods

        /// <summary>
        /// Gives a parameterless instance with zero values and null locations, which ReadXml can
        /// then fill field by field.
        /// </summary>
        public U2HBackingMessage() : this(0, 0, 0, 0, null, null, null)
        {
        }
        
        public U2HBackingMessage(uint uiUnitId, byte source, ushort unitSessionNumber, ushort timeParked, ILocation startLocation, ILocation maxLocation, ILocation endLocation)
            : base(COMMAND, (short)UNIT_U2H_BACKING_END_MESSAGE_SIZE, uiUnitId, false)
        {
            // Fields are added in the same order as in the byte constructor and in the size sum;
            // keep the three matched.
            AddField(new UnitMessageFieldByte(Fields.Source.Name, source));
            AddField(new UnitMessageFieldUShort(Fields.SSN.Name, unitSessionNumber));
            AddField(new UnitMessageFieldUShort(Fields.TimeParked.Name, timeParked));
            AddField(new LocationDataField(Fields.StartLocationData.Name, startLocation));
            AddField(new LocationDataField(Fields.MaxLocationData.Name, maxLocation));
            AddField(new LocationDataField(Fields.EndLocationData.Name,endLocation));
            // Packs the field values into the message buffer once every field has been added.
            FieldsToBuffer();
        }

        public U2HBackingMessage(byte[] BackingEndMessage)
            : base(COMMAND, BackingEndMessage, false)
        {
            // Empty fields in the same order as the value constructor; BufferToFields then fills
            // them from the received bytes.
            AddField(new UnitMessageFieldByte(Fields.Source.Name));
            AddField(new UnitMessageFieldUShort(Fields.SSN.Name));
            AddField(new UnitMessageFieldUShort(Fields.TimeParked.Name));
            AddField(new LocationDataField(Fields.StartLocationData.Name));
            AddField(new LocationDataField(Fields.MaxLocationData.Name));
            AddField(new LocationDataField(Fields.EndLocationData.Name));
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
        /// Exposed as int over a ushort field: the setter casts, so in the default unchecked
        /// context a value outside 0 to 65535 wraps, e.g. 65536 stores 0.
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

        /// <summary>
        /// Location is the end location, so the timestamp members below read and write the end
        /// location's time.
        /// </summary>
        public ILocation Location
        {
            get { return EndLocation; } 
        }

        public ILocation StartLocation
        {
            get { return (ILocation)this[Fields.StartLocationData.Name].GetValue(); }
            private set
            {
                ((LocationDataField)this[Fields.StartLocationData.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public ILocation MaxLocation
        {
            get { return (ILocation)this[Fields.MaxLocationData.Name].GetValue(); }
            private set
            {
                ((LocationDataField)this[Fields.MaxLocationData.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public ILocation EndLocation
        {
            get { return (ILocation)this[Fields.EndLocationData.Name].GetValue(); }
            private set
            {
                ((LocationDataField)this[Fields.EndLocationData.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// A message whose end-location timestamp is invalid fails validation even when the base
        /// checks pass.
        /// </summary>
        public override bool IsValid
        {
            get { return base.IsValid && IsValidTimeStamp; }
        }

        #region ITimeStampMessage Members

        public DateTime TimeStamp
        {
            get { return Location.Timestamp; }
            // The end location is a decoded copy, so it is changed and written back through
            // EndLocation, which rebuilds the buffer.
            set { var endLocation = EndLocation; endLocation.Timestamp = value; EndLocation = endLocation; }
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
            // The base part is read first, matching the order WriteXml writes it.
            base.ReadXml(reader);

            reader.ReadToElement(COMMAND.Name);

            // Parse throws if an attribute is missing or not a number in range; each setter
            // rebuilds the buffer, so it is rebuilt six times during this method.
            Source = byte.Parse(reader.GetAttribute(Fields.Source.Name));
            UnitSessionSN = int.Parse(reader.GetAttribute(Fields.SSN.Name));
            TimeParked = ushort.Parse(reader.GetAttribute(Fields.TimeParked.Name));
            // Locations are read in start, max, end order, the same order WriteXml writes them,
            // because the reader only moves forward.
            reader.ReadToElement(Fields.StartLocationData.Name);
            Location startLocation = new Location();
            startLocation.ReadXml(reader);
            StartLocation = startLocation;
            reader.ReadToElement(Fields.MaxLocationData.Name);
            Location maxLocation = new Location();
            maxLocation.ReadXml(reader);
            MaxLocation = maxLocation;
            reader.ReadToElement(Fields.EndLocationData.Name);
            Location endLocation = new Location();
            endLocation.ReadXml(reader);
            EndLocation = endLocation;
        }

        /// <summary>
        /// Serializes the message into an XML-encoded string.
        /// </summary>
        /// <param name="writer">A <see cref="System.Xml.XmlWriter"/> used to write the XML-encoded string</param>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            // The attributes follow the start element directly, before any location child element,
            // as XmlWriter requires.
            writer.WriteStartElement(COMMAND.Name);

            writer.WriteAttributeString(Fields.Source.Name, Source.ToString());
            writer.WriteAttributeString(Fields.SSN.Name, UnitSessionSN.ToString());
            writer.WriteAttributeString(Fields.TimeParked.Name, this.TimeParked.ToString());
            // Each location is wrapped in an element named after its field, which ReadXml looks
            // for by that name.
            writer.WriteStartElement(Fields.StartLocationData.Name);
            StartLocation.WriteXml(writer);
            writer.WriteEndElement();
            writer.WriteStartElement(Fields.MaxLocationData.Name);
            MaxLocation.WriteXml(writer);
            writer.WriteEndElement();
            writer.WriteStartElement(Fields.EndLocationData.Name);
            EndLocation.WriteXml(writer);
            writer.WriteEndElement();

            // Closes the command element opened above.
            writer.WriteEndElement();
      
        }

        #endregion
    }
}
