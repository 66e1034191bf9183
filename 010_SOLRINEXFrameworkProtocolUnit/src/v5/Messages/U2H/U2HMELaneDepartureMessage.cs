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
    /// The U2H me lane departure message.
    /// </summary>
    public class U2HMELaneDepartureMessage : BaseU2HMessage, IU2HMELaneDepartureMessage
    {
        #region Class Constants

        /// <summary>
        /// The U2H message command for the message.
        /// </summary>
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.MELaneDeparture.Command;

        /// <summary>
        /// This const represents the size of the constant payload.
        /// </summary>
        protected static readonly int UNIT_U2HCMD_ME_LANE_DEPARTURE_MESSAGE_SIZE =
            1 + Fields.SSN.Size + Fields.MEDeviceNum.Size + Fields.MERightLeft.Size + 
            Fields.MESpeed.Size + Fields.MELowVisibility.Size + Fields.LocationData.Size;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Default Constructor is here for serialization.
        /// </summary>
        public U2HMELaneDepartureMessage()
            : this(0, 0, 0, 0, 0, 0, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the U2HMELaneDepartureMessage class.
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
        /// <param name="rightLeft">
        /// The right left.
        /// </param>
        /// <param name="mespeed">
        /// The speed.
        /// </param>
        /// <param name="melowvisibility">
        /// The low visibility.
        /// </param>
        /// <param name="location">
        /// The location.
        /// </param>
        public U2HMELaneDepartureMessage(
            uint uiUnitId, 
            ushort unitSessionNumber, 
            byte medevnum, 
            byte rightLeft, 
            byte mespeed, 
            byte melowvisibility, 
            ILocation location)
            : base(COMMAND, (short)UNIT_U2HCMD_ME_LANE_DEPARTURE_MESSAGE_SIZE, uiUnitId, false)
        {
            // Fields must be added in wire order to match the byte-buffer constructor, because the
            // buffer layout follows the order of the fields.
            this.AddField(new UnitMessageFieldUShort(Fields.SSN.Name, unitSessionNumber));
            this.AddField(new UnitMessageFieldByte(Fields.MEDeviceNum.Name, medevnum));
            this.AddField(new UnitMessageFieldByte(Fields.MERightLeft.Name, rightLeft));
            this.AddField(new UnitMessageFieldByte(Fields.MESpeed.Name, mespeed));
            this.AddField(new UnitMessageFieldByte(Fields.MELowVisibility.Name, melowvisibility));
            // The single position uses the LocationData name and size; this is the only location
            // the payload size counts.
            this.AddField(new LocationDataField(Fields.LocationData.Name, location));

            this.FieldsToBuffer();
        }

        /// <summary>
        /// Initializes a new instance of the U2HMELaneDepartureMessage class.
        /// </summary>
        /// <param name="memessage">
        /// The me message.
        /// </param>
        /// <exception cref="SOLRINEXProtocolException">
        /// Thrown if the buffer is too small to create the message.
        /// </exception>
        public U2HMELaneDepartureMessage(byte[] memessage)
            : base(COMMAND, memessage, false)
        {
            // The length is checked against the base size plus this payload size before any field
            // is parsed; a shorter buffer throws.
            if (memessage.Length < this.ConstantSize)
            {
                throw new SOLRINEXProtocolException("Buffer length is to short", memessage);
            }

            // This order must match the value constructor, or every field after a moved line is
            // read from the wrong offset.
            this.AddField(new UnitMessageFieldUShort(Fields.SSN.Name));
            this.AddField(new UnitMessageFieldByte(Fields.MEDeviceNum.Name));
            this.AddField(new UnitMessageFieldByte(Fields.MERightLeft.Name));
            this.AddField(new UnitMessageFieldByte(Fields.MESpeed.Name));
            this.AddField(new UnitMessageFieldByte(Fields.MELowVisibility.Name));
            this.AddField(new LocationDataField(Fields.LocationData.Name));

            // This parses the buffer only after all fields are registered.
            this.BufferToFields();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the me right left.
        /// </summary>
        public byte MERightLeft
        {
            get
            {
                return (byte)this[Fields.MERightLeft.Name].GetValue();
            }

            private set
            {
                ((UnitMessageFieldByte)this[Fields.MERightLeft.Name]).SetValue(value);

                this.FieldsToBuffer();
            }
        }

        /// <summary>
        /// Gets or sets the me speed.
        /// </summary>
        public byte MESpeed
        {
            get
            {
                return (byte)this[Fields.MESpeed.Name].GetValue();
            }

            private set
            {
                ((UnitMessageFieldByte)this[Fields.MESpeed.Name]).SetValue(value);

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
            get
            {
                return Convert.ToInt32(this[Fields.SSN.Name].GetValue());
            }

            // Casting to ushort keeps only the low 16 bits; for example 65537 is stored as 1.
            private set
            {
                ((UnitMessageFieldUShort)this[Fields.SSN.Name]).SetValue((ushort)value);

                this.FieldsToBuffer();
            }
        }

        /// <summary>
        /// Gets the location.
        /// </summary>
        public ILocation Location
        {
            get
            {
                return (ILocation)this[Fields.LocationData.Name].GetValue();
            }

            // Each setter rebuilds the whole buffer after changing one field.
            private set
            {
                ((LocationDataField)this[Fields.LocationData.Name]).SetValue(value);

                this.FieldsToBuffer();
            }
        }

        /// <summary>
        /// Gets the constant payload size of the message.
        /// </summary>
        public override int ConstantSize
        {
            get
            {
                return base.ConstantSize + UNIT_U2HCMD_ME_LANE_DEPARTURE_MESSAGE_SIZE;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this packet is implemented properly.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                // Validity also requires the location to hold a valid timestamp.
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

            // The field returns a decoded copy, so the copy is changed and written back through
            // Location, which rebuilds the buffer.
            set
            {
                ILocation location = this.Location;
                location.Timestamp = value;
                this.Location = location;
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
            base.ReadXml(reader);

            // Read the Message SubElement
            reader.ReadToElement(COMMAND.Name);

            // A missing attribute or an out-of-range value makes Parse throw, and the message is
            // then only partly filled.
            this.UnitSessionSN = int.Parse(reader.GetAttribute(Fields.SSN.Name));
            this.MEDeviceNumber = byte.Parse(reader.GetAttribute(Fields.MEDeviceNum.Name));
            this.MERightLeft = byte.Parse(reader.GetAttribute(Fields.MERightLeft.Name));
            this.MESpeed = byte.Parse(reader.GetAttribute(Fields.MESpeed.Name));
            this.MELowVisibility = byte.Parse(reader.GetAttribute(Fields.MELowVisibility.Name));

            // The location is read from the element that WriteXml writes below the attributes.
            reader.ReadToElement(Fields.LocationData.Name);
            Location location = new Location();
            location.ReadXml(reader);
            this.Location = location;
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

            writer.WriteStartElement(COMMAND.Name);

            writer.WriteAttributeString(Fields.SSN.Name, this.UnitSessionSN.ToString());
            writer.WriteAttributeString(Fields.MEDeviceNum.Name, this.MEDeviceNumber.ToString());
            writer.WriteAttributeString(Fields.MERightLeft.Name, this.MERightLeft.ToString());
            writer.WriteAttributeString(Fields.MESpeed.Name, this.MESpeed.ToString());
            writer.WriteAttributeString(Fields.MELowVisibility.Name, this.MELowVisibility.ToString());

            // The location is wrapped in an element named for its field, to match ReadXml.
            writer.WriteStartElement(Fields.LocationData.Name);
            ((IXmlSerializable)Location).WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteEndElement();
        }

        #endregion
    }
}
