namespace SOLRINEX.Framework.Protocol.Unit.v57.Messages.U2H
{
    #region usings

    using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
    using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
    using System;
    using System.Xml;

    using Base.Interface.Exceptions;
    using Base.Serialization;

    using SOLRINEX.Framework.Protocol.Unit.v57.Message;
    using SOLRINEX.Framework.Protocol.Unit.v57.Message.Field;
    using static SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields;

    using JetBrains.Annotations;

    #endregion

    /// <summary>
    /// This message is send from Unit to Server if there is any moving around the ME and the MEHM did see it.
    /// </summary>
    public class U2HMETamperingMessage : BaseU2HMessage, IU2HMETamperingMessage
    {
        #region Fields

        /// <summary>
        /// The COMMAND for this message 
        /// </summary>
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.METampering.Command;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Create U2H ME Tampering Message
        /// </summary>
        public U2HMETamperingMessage()
            : this(0, 0, 0, 0, 0, null)
        {
        }

        /// <summary>
        /// Create U2H ME Tampering Message
        /// </summary>
        /// <param name="uiUnitId"> The unit id </param>
        /// <param name="unitSessionNumber"> Unit Session Number </param>
        /// <param name="medevnum"> ME device number </param>
        /// <param name="mestatus"> ME status </param>
        /// <param name="melowvisibility"> Low Visibility </param>
        /// <param name="location"> The location </param>
        public U2HMETamperingMessage(
            uint uiUnitId,
            ushort unitSessionNumber,
            byte medevnum,
            byte mestatus,
            byte melowvisibility,
            [NotNull] ILocation location)
            : base(COMMAND, (short)UNIT_U2HCMD_ME_TAMPERING_MESSAGE_SIZE, uiUnitId)
        {
            // Fields are added in wire order; the buffer layout follows the order of AddField
            // calls, so the parsing constructor must add them in the same order.
            this.AddField(new UnitMessageFieldUShort(Fields.SSN.Name, unitSessionNumber));
            this.AddField(new UnitMessageFieldByte(Fields.MEDeviceNum.Name, medevnum));
            this.AddField(new UnitMessageFieldByte(Fields.MEStatus.Name, mestatus));
            this.AddField(new UnitMessageFieldByte(Fields.MELowVisibility.Name, melowvisibility));
            this.AddField(new LocationDataField(Fields.LocationData.Name, location));
            // Serializes the fields into the buffer once all of them have been added.
            this.FieldsToBuffer();
        }

        /// <summary>
        /// Create U2H ME Tampering Message
        /// </summary>
        /// <param name="memessage"> The data </param>
        /// <exception cref="SOLRINEXProtocolException"> Buffer length is to short </exception>
        public U2HMETamperingMessage([NotNull] byte[] memessage)
            : base(COMMAND, memessage)
        {
            // Rejects a buffer shorter than the base header plus this message's fixed payload
            // before any field is parsed.
            if (memessage.Length < this.ConstantSize)
            {
                throw new SOLRINEXProtocolException("Buffer length is to short", memessage);
            }
            // Empty fields are filled by BufferToFields, in the same order the building
            // constructor adds them.
            this.AddField(new UnitMessageFieldUShort(Fields.SSN.Name));
            this.AddField(new UnitMessageFieldByte(Fields.MEDeviceNum.Name));
            this.AddField(new UnitMessageFieldByte(Fields.MEStatus.Name));
            this.AddField(new UnitMessageFieldByte(Fields.MELowVisibility.Name));
            this.AddField(new LocationDataField(Fields.LocationData.Name));
            // Parses the buffer into the fields; it must come after every AddField call.
            this.BufferToFields();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Indicate whether the ME is ON or OFF
        /// ON = 1, OFF = 0
        /// </summary>
        /// <value> ME status </value>
        public byte MEStatus
        {
            get
            {
                // Per the summary, 1 means ON and 0 means OFF; the getter returns the raw byte and
                // applies no range check.
                return (byte)this[Fields.MEStatus.Name].GetValue();
            }

            private set
            {
                ((UnitMessageFieldByte)this[Fields.MEStatus.Name]).SetValue(value);
                // Each setter rewrites the whole buffer so the binary form matches the field
                // values.
                this.FieldsToBuffer();
            }
        }

        /// <summary>
        /// Code for Device number - This is a unique value for each ME according to the place it's located on the bus.
        /// </summary>
        /// <value> Device number </value>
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
        /// This is a value for notifying the driver that there is not enough visibility to run this ME.
        /// </summary>
        /// <value> MELowVisibility </value>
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
        /// This is the unit session number
        /// </summary>
        /// <value> The unit session sn. </value>
        public int UnitSessionSN
        {
            get
            {
                return Convert.ToInt32(this[Fields.SSN.Name].GetValue());
            }

            // The int is cast to ushort before it is stored, so values outside 0 to 65535 wrap.
            private set
            {
                ((UnitMessageFieldUShort)this[Fields.SSN.Name]).SetValue((ushort)value);
                this.FieldsToBuffer();
            }
        }

        /// <summary>
        /// This is the coordination of the unit (latitude, longitude etc)
        /// </summary>
        /// <value> coordination of the unit </value>
        public ILocation Location
        {
            get
            {
                return (ILocation)this[Fields.LocationData.Name].GetValue();
            }

            private set
            {
                ((LocationDataField)this[Fields.LocationData.Name]).SetValue(value);
                this.FieldsToBuffer();
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Get the Constant size of the message
        /// </summary>
        public override int ConstantSize
        {
            get
            {
                // Base header plus payload; the byte-array constructor uses this as the minimum
                // buffer length.
                return base.ConstantSize + UNIT_U2HCMD_ME_TAMPERING_MESSAGE_SIZE;
            }
        }

        /// <summary>
        /// Returns true if this message is valid
        /// </summary>
        public override bool IsValid
        {
            get
            {
                // A message is valid only when the base checks pass and the location timestamp is
                // valid.
                return base.IsValid && IsValidTimeStamp;
            }
        }

        /// <summary>
        /// Timestamp of the message
        /// </summary>
        /// <value> The time stamp. </value>
        public DateTime TimeStamp
        {
            get
            {
                // The timestamp lives inside the location data, not in a separate field.
                return this.Location.Timestamp;
            }

            // The location is a decoded copy, so it is changed and written back, which rewrites
            // the buffer.
            set
            {
                var location = this.Location;
                location.Timestamp = value;
                this.Location = location;
            }
        }

        /// <summary>
        /// Figure out if a timestamp is valid or not
        /// </summary>
        public bool IsValidTimeStamp
        {
            get
            {
                return this.Location.IsValidTimestamp;
            }
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// This object read the xml
        /// </summary>
        /// <param name="reader"> The reader. </param>
        public override void ReadXml(XmlReader reader)
        {
            // The read order is base element, then command element, then the location element;
            // this mirrors WriteXml.
            base.ReadXml(reader);

            reader.ReadToElement(COMMAND.Name);

            this.UnitSessionSN = int.Parse(
                reader.GetAttribute(SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.SSN.Name));

            this.MEDeviceNumber = byte.Parse(
                reader.GetAttribute(SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.MEDeviceNum.Name));

            this.MEStatus = byte.Parse(
                reader.GetAttribute(SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.MEStatus.Name));

            this.MELowVisibility = byte.Parse(
                reader.GetAttribute(SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.MELowVisibility.Name));

            // Location
            reader.ReadToElement(Fields.LocationData.Name);

            // A fresh Location is read and then stored through the setter, which also rebuilds the
            // buffer.
            Location coordinate = new Location();
            coordinate.ReadXml(reader);
            this.Location = coordinate;
        }

        /// <summary>
        /// This object write the xml
        /// </summary>
        /// <param name="writer"> XmlWriter to write it to </param>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);

            // Attribute names here must match the ones ReadXml looks up.
            writer.WriteStartElement(COMMAND.Name);

            writer.WriteAttributeString(SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.SSN.Name, this.UnitSessionSN.ToString());

            writer.WriteAttributeString(
                SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.MEDeviceNum.Name, this.MEDeviceNumber.ToString());

            writer.WriteAttributeString(
                SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.MEStatus.Name, this.MEStatus.ToString());

            writer.WriteAttributeString(
                SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.MELowVisibility.Name, this.MELowVisibility.ToString());

            // Location
            writer.WriteStartElement(Fields.LocationData.Name);
            this.Location.WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteEndElement();
        }

        #endregion

        #region Constants

        /// <summary>
        /// U2HCMD_ME_TAMPERING size
        /// </summary>
        protected static readonly int UNIT_U2HCMD_ME_TAMPERING_MESSAGE_SIZE
            = 1
              + SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.SSN.Size
              + SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.MEDeviceNum.Size
              + SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.MEStatus.Size
              + SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.MELowVisibility.Size
              + SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.LocationData.Size;

        #endregion
    }
}
