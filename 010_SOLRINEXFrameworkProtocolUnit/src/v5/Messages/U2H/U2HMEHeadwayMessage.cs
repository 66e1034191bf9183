namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H
{
    using System;
    using System.Xml;
    using System.Xml.Serialization;

    using SOLRINEX.Framework.Protocol.Base.Interface.Exceptions;
    using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
    using SOLRINEX.Framework.Protocol.Base.Serialization;
    using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
    using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
    using SOLRINEX.Framework.Protocol.Unit.v5.Message;
    using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;

    /// <summary>
    /// The U2H me headway message.
    /// </summary>
    public class U2HMEHeadwayMessage : BaseU2HMessage, IU2HMEHeadwayMessage
    {
        #region Class Constants

        /// <summary>
        /// The U2H message command for the message.
        /// </summary>
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.MEHeadway.Command;

        /// <summary>
        /// This const represents the size of the constant payload.
        /// </summary>
        protected static readonly int UNIT_U2HCMD_ME_HEADWAY_EVENT_MESSAGE_SIZE =
            1 + Fields.SSN.Size + Fields.MEDeviceNum.Size + Fields.MESeverity.Size + 
            Fields.MEHeadwayMin.Size + Fields.MEHeadwayAvg.Size + Fields.MEEventDuration.Size + 
            Fields.MESpeedAvg.Size + Fields.MELowVisibility.Size + Fields.LocationData.Size + 
            Fields.LocationData.Size;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Default Constructor is here for serialization.
        /// </summary>
        public U2HMEHeadwayMessage()
            : this(0, 0, 0, 0, 0, 0, 0, 0, 0, null, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the U2HMEHeadwayMessage class.
        /// </summary>
        /// <param name="uiUnitId">
        /// The unit id.
        /// </param>
        /// <param name="unitSessionNumber">
        /// The unit session number.
        /// </param>
        /// <param name="medevnum">
        /// The me device number.
        /// </param>
        /// <param name="severity">
        /// The severity.
        /// </param>
        /// <param name="headwayMin">
        /// The headway minimum.
        /// </param>
        /// <param name="headwayAvg">
        /// The headway average.
        /// </param>
        /// <param name="eventDuration">
        /// The event duration.
        /// </param>
        /// <param name="speedAvg">
        /// The speed average.
        /// </param>
        /// <param name="melowvisibility">
        /// The low visibility.
        /// </param>
        /// <param name="startLocation">
        /// The start location.
        /// </param>
        /// <param name="endLocation">
        /// The end location.
        /// </param>
        public U2HMEHeadwayMessage(
            uint uiUnitId, 
            ushort unitSessionNumber, 
            byte medevnum, 
            byte severity, 
            byte headwayMin, 
            short headwayAvg, 
            ushort eventDuration, 
            byte speedAvg, 
            byte melowvisibility, 
            ILocation startLocation, 
            ILocation endLocation)
            : base(COMMAND, (short)UNIT_U2HCMD_ME_HEADWAY_EVENT_MESSAGE_SIZE, uiUnitId, false)
        {
            // Fields must be added in wire order, since the buffer is laid out in the order they
            // are added; the byte-buffer constructor adds them in the same order, and the two
            // lists must stay in step.
            this.AddField(new UnitMessageFieldUShort(Fields.SSN.Name, unitSessionNumber));
            this.AddField(new UnitMessageFieldByte(Fields.MEDeviceNum.Name, medevnum));
            this.AddField(new UnitMessageFieldByte(Fields.MESeverity.Name, severity));
            this.AddField(new UnitMessageFieldByte(Fields.MEHeadwayMin.Name, headwayMin));
            this.AddField(new UnitMessageFieldShort(Fields.MEHeadwayAvg.Name, headwayAvg));
            this.AddField(new UnitMessageFieldUShort(Fields.MEEventDuration.Name, eventDuration));
            this.AddField(new UnitMessageFieldByte(Fields.MESpeedAvg.Name, speedAvg));
            this.AddField(new UnitMessageFieldByte(Fields.MELowVisibility.Name, melowvisibility));
            // The start and end positions are added under their own names, but the size constant
            // counts Fields.LocationData.Size twice, once for each of them.
            this.AddField(new LocationDataField(Fields.StartLocationData.Name, startLocation));
            this.AddField(new LocationDataField(Fields.EndLocationData.Name, endLocation));

            // This writes every field into the buffer so that the bytes match the values passed in
            // before the message is used.
            this.FieldsToBuffer();
        }

        /// <summary>
        /// Initializes a new instance of the U2HMEHeadwayMessage class.
        /// </summary>
        /// <param name="headwayMessage">
        /// The me message.
        /// </param>
        /// <exception cref="SOLRINEXProtocolException">
        /// Thrown if the buffer is too small to create the message.
        /// </exception>
        public U2HMEHeadwayMessage(byte[] headwayMessage)
            : base(COMMAND, headwayMessage, false)
        {
            // The check runs after the base constructor has already taken the buffer, so a short
            // buffer fails here before any field is parsed. ConstantSize adds this message's
            // payload size to the base size.
            if (headwayMessage.Length < this.ConstantSize)
            {
                throw new SOLRINEXProtocolException("Buffer length is to short", headwayMessage);
            }

            // This list must match the order used by the value constructor; moving a line shifts
            // every later field's offset in the buffer.
            this.AddField(new UnitMessageFieldUShort(Fields.SSN.Name));
            this.AddField(new UnitMessageFieldByte(Fields.MEDeviceNum.Name));
            this.AddField(new UnitMessageFieldByte(Fields.MESeverity.Name));
            this.AddField(new UnitMessageFieldByte(Fields.MEHeadwayMin.Name));
            this.AddField(new UnitMessageFieldShort(Fields.MEHeadwayAvg.Name));
            this.AddField(new UnitMessageFieldUShort(Fields.MEEventDuration.Name));
            this.AddField(new UnitMessageFieldByte(Fields.MESpeedAvg.Name));
            this.AddField(new UnitMessageFieldByte(Fields.MELowVisibility.Name));
            this.AddField(new LocationDataField(Fields.StartLocationData.Name));
            this.AddField(new LocationDataField(Fields.EndLocationData.Name));

            // This fills the fields from the buffer and only runs once every field is registered,
            // so offsets can be computed for all of them.
            this.BufferToFields();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the severity.
        /// </summary>
        public byte Severity
        {
            get
            {
                return (byte)this[Fields.MESeverity.Name].GetValue();
            }

            // Each private setter writes its field and then rebuilds the whole buffer, so the
            // bytes never lag behind the values. ReadXml sets eight values and two locations, so
            // it rebuilds the buffer ten times.
            private set
            {
                ((UnitMessageFieldByte)this[Fields.MESeverity.Name]).SetValue(value);

                this.FieldsToBuffer();
            }
        }

        /// <summary>
        /// Gets or sets the headway min.
        /// </summary>
        public byte HeadwayMin
        {
            get
            {
                return (byte)this[Fields.MEHeadwayMin.Name].GetValue();
            }

            private set
            {
                ((UnitMessageFieldByte)this[Fields.MEHeadwayMin.Name]).SetValue(value);

                this.FieldsToBuffer();
            }
        }

        /// <summary>
        /// Gets or sets the headway avg.
        /// </summary>
        public short HeadwayAvg
        {
            get
            {
                return (short)this[Fields.MEHeadwayAvg.Name].GetValue();
            }

            private set
            {
                ((UnitMessageFieldShort)this[Fields.MEHeadwayAvg.Name]).SetValue(value);

                this.FieldsToBuffer();
            }
        }

        /// <summary>
        /// Gets or sets the event duration.
        /// </summary>
        public ushort EventDuration
        {
            get
            {
                return (ushort)this[Fields.MEEventDuration.Name].GetValue();
            }

            private set
            {
                ((UnitMessageFieldUShort)this[Fields.MEEventDuration.Name]).SetValue(value);

                this.FieldsToBuffer();
            }
        }

        /// <summary>
        /// Gets or sets the speed avg.
        /// </summary>
        public byte SpeedAvg
        {
            get
            {
                return (byte)this[Fields.MESpeedAvg.Name].GetValue();
            }

            private set
            {
                ((UnitMessageFieldByte)this[Fields.MESpeedAvg.Name]).SetValue(value);

                this.FieldsToBuffer();
            }
        }

        /// <summary>
        /// Gets or sets the me device number.
        /// </summary>
        public byte MEDeviceNumber
        {
            get
            {
                return (byte)this[Fields.MEDeviceNum.Name].GetValue();
            }

            private set
            {
                ((UnitMessageFieldByte)this[Fields.MEDeviceNum.Name]).SetValue(value);

                this.FieldsToBuffer();
            }
        }

        /// <summary>
        /// Gets or sets the me low visibility.
        /// </summary>
        public byte MELowVisibility
        {
            get
            {
                return (byte)this[Fields.MELowVisibility.Name].GetValue();
            }

            private set
            {
                ((UnitMessageFieldByte)this[Fields.MELowVisibility.Name]).SetValue(value);

                this.FieldsToBuffer();
            }
        }

        /// <summary>
        /// Gets or sets the u2 h unit session sn.
        /// </summary>
        public int UnitSessionSN
        {
            // The field holds a ushort, so the int seen here is always in the range 0 to 65535.
            get
            {
                return Convert.ToInt32(this[Fields.SSN.Name].GetValue());
            }

            // The cast to ushort keeps only the low 16 bits, so a value of 65536 is stored as 0
            // and 70000 as 4464.
            private set
            {
                ((UnitMessageFieldUShort)this[Fields.SSN.Name]).SetValue((ushort)value);

                this.FieldsToBuffer();
            }
        }

        /// <summary>
        /// Gets the start location.
        /// </summary>
        public ILocation StartLocation
        {
            get
            {
                return (ILocation)this[Fields.StartLocationData.Name].GetValue();
            }

            private set
            {
                ((LocationDataField)this[Fields.StartLocationData.Name]).SetValue(value);

                this.FieldsToBuffer();
            }
        }

        /// <summary>
        /// Gets the end location.
        /// </summary>
        public ILocation EndLocation
        {
            get
            {
                return (ILocation)this[Fields.EndLocationData.Name].GetValue();
            }

            private set
            {
                ((LocationDataField)this[Fields.EndLocationData.Name]).SetValue(value);

                this.FieldsToBuffer();
            }
        }

        /// <summary>
        /// Gets the location.
        /// </summary>
        public ILocation Location
        {
            // Location is the end position, so the timestamp and its validity come from where the
            // event ended, not where it started.
            get
            {
                return this.EndLocation;
            }
        }

        /// <summary>
        /// Gets the constant payload size of the message.
        /// </summary>
        public override int ConstantSize
        {
            get
            {
                return base.ConstantSize + UNIT_U2HCMD_ME_HEADWAY_EVENT_MESSAGE_SIZE;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this packet is implemented properly.
        /// </summary>
        public override bool IsValid
        {
            // A message is valid only if the base checks pass and the end location carries a valid
            // timestamp.
            get
            {
                return base.IsValid && this.IsValidTimeStamp;
            }
        }

        /// <summary>
        /// Gets or sets the time stamp.
        /// </summary>
        public DateTime TimeStamp
        {
            get
            {
                return this.Location.Timestamp;
            }

            // The field returns a decoded copy of the end location, so the copy is changed and
            // written back through EndLocation, which rebuilds the buffer.
            set
            {
                ILocation endLocation = this.EndLocation;
                endLocation.Timestamp = value;
                this.EndLocation = endLocation;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the time stamp is valid or not.
        /// </summary>
        public bool IsValidTimeStamp
        {
            get
            {
                return this.Location.IsValidTimestamp;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Reads the xml stored in the reader and populates the message class variables.
        /// </summary>
        /// <param name="reader">
        /// The xml reader.
        /// </param>
        public override void ReadXml(XmlReader reader)
        {
            // The base class reads the common header before this method moves to the message
            // element.
            base.ReadXml(reader);

            // Read the Message SubElement
            reader.ReadToElement(COMMAND.Name);

            // The attributes are parsed as invariant-free numbers; a missing attribute or a value
            // out of range for the target type throws from Parse. The session number is parsed as
            // an int and then narrowed to ushort by the setter.
            this.UnitSessionSN = int.Parse(reader.GetAttribute(Fields.SSN.Name));
            this.MEDeviceNumber = byte.Parse(reader.GetAttribute(Fields.MEDeviceNum.Name));
            this.Severity = byte.Parse(reader.GetAttribute(Fields.MESeverity.Name));
            this.HeadwayMin = byte.Parse(reader.GetAttribute(Fields.MEHeadwayMin.Name));
            this.HeadwayAvg = short.Parse(reader.GetAttribute(Fields.MEHeadwayAvg.Name));
            this.EventDuration = ushort.Parse(reader.GetAttribute(Fields.MEEventDuration.Name));
            this.SpeedAvg = byte.Parse(reader.GetAttribute(Fields.MESpeedAvg.Name));
            this.MELowVisibility = byte.Parse(reader.GetAttribute(Fields.MELowVisibility.Name));

            // Each location is read from its own child element, start first, to match the order
            // WriteXml writes them in.
            reader.ReadToElement(Fields.StartLocationData.Name);
            Location slocation = new Location();
            slocation.ReadXml(reader);
            this.StartLocation = slocation;

            reader.ReadToElement(Fields.EndLocationData.Name);
            Location elocation = new Location();
            elocation.ReadXml(reader);
            this.EndLocation = elocation;
        }

        /// <summary>
        /// Writes the message to XML.
        /// </summary>
        /// <param name="writer">
        /// The XmlWriter.
        /// </param>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);

            // The order of elements must mirror ReadXml: attributes on the message element, then
            // the start location, then the end location.
            writer.WriteStartElement(COMMAND.Name);

            writer.WriteAttributeString(Fields.SSN.Name, this.UnitSessionSN.ToString());
            writer.WriteAttributeString(Fields.MEDeviceNum.Name, this.MEDeviceNumber.ToString());
            writer.WriteAttributeString(Fields.MESeverity.Name, this.Severity.ToString());
            writer.WriteAttributeString(Fields.MEHeadwayMin.Name, this.HeadwayMin.ToString());
            writer.WriteAttributeString(Fields.MEHeadwayAvg.Name, this.HeadwayAvg.ToString());
            writer.WriteAttributeString(Fields.MEEventDuration.Name, this.EventDuration.ToString());
            writer.WriteAttributeString(Fields.MESpeedAvg.Name, this.SpeedAvg.ToString());
            writer.WriteAttributeString(Fields.MELowVisibility.Name, this.MELowVisibility.ToString());

            // Each location is wrapped in an element named for its field so ReadXml can find it by
            // name.
            writer.WriteStartElement(Fields.StartLocationData.Name);
            ((IXmlSerializable)StartLocation).WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteStartElement(Fields.EndLocationData.Name);
            ((IXmlSerializable)EndLocation).WriteXml(writer);
            writer.WriteEndElement();

            // This closes the message element opened above.
            writer.WriteEndElement();
        }

        #endregion
    }
}
