namespace SOLRINEX.Framework.Protocol.Unit.v57.Messages.U2H
{
    #region usings

    using System;
    using System.Xml;

    using Base.Interface.Exceptions;
    using Base.Serialization;

    using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
    using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
    using SOLRINEX.Framework.Protocol.Unit.v57.Message;
    using SOLRINEX.Framework.Protocol.Unit.v57.Message.Field;
    using static SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields;

    using JetBrains.Annotations;

    #endregion

    /// <summary>
    /// This message is send from Unit to Server  regarding pedestrian collision
    /// </summary>
    public class U2HMEPedestrianCollisionMessage : BaseU2HMessage, IU2HMEPedestrianCollisionMessage
    {
        #region Fields

        /// <summary>
        /// The COMMAND for this message 
        /// </summary>
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.MEPedestrianCollision.Command;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Create U2H ME Pedestrian Collision Message
        /// </summary>
        public U2HMEPedestrianCollisionMessage()
            : this(0, 0, 0, 0, 0, null)
        {
        }

        /// <summary>
        /// Create U2H ME Pedestrian Collision Message
        /// </summary>
        /// <param name="uiUnitId"> The unit id </param>
        /// <param name="unitSessionNumber"> Unit Session Number </param>
        /// <param name="medevnum"> ME device number </param>
        /// <param name="mespeed"> Speed </param>
        /// <param name="melowvisibility"> Low Visibility </param>
        /// <param name="location"> The location </param>
        public U2HMEPedestrianCollisionMessage(
            uint uiUnitId,
            ushort unitSessionNumber,
            byte medevnum,
            byte mespeed,
            byte melowvisibility,
            [NotNull] ILocation location)
            : base(COMMAND, (short)UNIT_U2HCMD_ME_FORWARD_COLLISION_MESSAGE_SIZE, uiUnitId)
        {
            // Fields are added in wire order; the buffer layout follows the order of AddField
            // calls, so reordering these lines changes the binary format.
            this.AddField(new UnitMessageFieldUShort(Fields.SSN.Name, unitSessionNumber));
            this.AddField(new UnitMessageFieldByte(Fields.MEDeviceNum.Name, medevnum));
            this.AddField(new UnitMessageFieldByte(Fields.MESpeed.Name, mespeed));
            this.AddField(new UnitMessageFieldByte(Fields.MELowVisibility.Name, melowvisibility));
            this.AddField(new LocationDataField(Fields.LocationData.Name, location));
            // Serializes the fields into the message buffer once all of them are present; without
            // it the buffer would not reflect the constructor arguments.
            this.FieldsToBuffer();
        }

        /// <summary>
        /// Create U2H ME Pedestrian Collision Message
        /// </summary>
        /// <param name="memessage"> The data </param>
        /// <exception cref="SOLRINEXProtocolException"> Buffer length is to short </exception>
        public U2HMEPedestrianCollisionMessage([NotNull] byte[] memessage)
            : base(COMMAND, memessage)
        {
            // Rejects a buffer shorter than the base header plus this message's fixed payload
            // before any field is parsed from it.
            if (memessage.Length < this.ConstantSize)
            {
                throw new SOLRINEXProtocolException("Buffer length is to short", memessage);
            }

            // Fields are created empty here and filled by BufferToFields, so their order must
            // match the order used by the building constructor.
            this.AddField(new UnitMessageFieldUShort(Fields.SSN.Name));
            this.AddField(new UnitMessageFieldByte(Fields.MEDeviceNum.Name));
            this.AddField(new UnitMessageFieldByte(Fields.MESpeed.Name));
            this.AddField(new UnitMessageFieldByte(Fields.MELowVisibility.Name));
            this.AddField(new LocationDataField(Fields.LocationData.Name));
            // Parses the buffer into the fields just added; it must run after every AddField call.
            this.BufferToFields();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// The Speed is the average driving speed of ME
        /// </summary>
        /// <value> The Speed value </value>
        public byte MESpeed
        {
            get
            {
                // The getter reads the field value, not the raw buffer, so it reflects the last
                // SetValue even before FieldsToBuffer runs.
                return (byte)this[Fields.MESpeed.Name].GetValue();
            }

            private set
            {
                ((UnitMessageFieldByte)this[Fields.MESpeed.Name]).SetValue(value);
                // Each setter rewrites the whole buffer so the binary form stays in step with the
                // field values.
                this.FieldsToBuffer();
            }
        }

        /// <summary>
        /// Code for Device number - This is a unique value for each ME according to the place it's located on the bus.
        /// </summary>
        /// <value> Device number value </value>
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
                // The session number is stored as a ushort on the wire and widened to int here, so
                // values range from 0 to 65535.
                return Convert.ToInt32(this[Fields.SSN.Name].GetValue());
            }

            // The setter casts to ushort, so an int outside 0 to 65535 wraps; for example 65536 is
            // stored as 0.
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
                // The fixed size is the base header plus this message's payload size; the
                // byte-array constructor uses it as the minimum buffer length.
                return base.ConstantSize + UNIT_U2HCMD_ME_FORWARD_COLLISION_MESSAGE_SIZE;
            }
        }

        /// <summary>
        /// Returns true if this message is valid
        /// </summary>
        public override bool IsValid
        {
            get
            {
                // A message is valid only when the base checks pass and the location carries a
                // valid timestamp.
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
                // The message has no timestamp field of its own; the time comes from the location
                // data.
                return this.Location.Timestamp;
            }

            // The location is a decoded copy, so the setter changes it and writes it back, which
            // rebuilds the binary buffer.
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
            // The base element is read first, then the element named after the command; this order
            // mirrors WriteXml.
            base.ReadXml(reader);

            reader.ReadToElement(COMMAND.Name);

            // Attribute values go through the private setters, each of which rebuilds the buffer.
            this.UnitSessionSN = int.Parse(
                reader.GetAttribute(SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.SSN.Name));

            this.MEDeviceNumber = byte.Parse(
                reader.GetAttribute(SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.MEDeviceNum.Name));

            this.MESpeed = byte.Parse(
                reader.GetAttribute(SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.MESpeed.Name));

            this.MELowVisibility = byte.Parse(
                reader.GetAttribute(SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.MELowVisibility.Name));

            // Location
            reader.ReadToElement(Fields.LocationData.Name);

            // A new Location is read from the XML and then assigned through the setter, which
            // stores it in the field and rebuilds the buffer.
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

            // Writes a command-named element holding the field attributes and a nested location
            // element; ReadXml expects the same layout.
            writer.WriteStartElement(COMMAND.Name);

            writer.WriteAttributeString(
                SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.SSN.Name, this.UnitSessionSN.ToString());

            writer.WriteAttributeString(
                SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.MEDeviceNum.Name, this.MEDeviceNumber.ToString());

            writer.WriteAttributeString(
                SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.MESpeed.Name, this.MESpeed.ToString());

            writer.WriteAttributeString(
                SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.MELowVisibility.Name, this.MELowVisibility.ToString());

            // Location
            writer.WriteStartElement(Fields.LocationData.Name);
            // Location writes its own content inside the wrapping element opened just above.
            this.Location.WriteXml(writer);
            writer.WriteEndElement();

            // Closes the command element opened at the start of this method.
            writer.WriteEndElement();
        }

        #endregion

        #region Constants

        /// <summary>
        /// U2HCMD_ME_FORWARD_COLLISION size
        /// </summary>
        protected static readonly int UNIT_U2HCMD_ME_FORWARD_COLLISION_MESSAGE_SIZE
            = 1
              + SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.SSN.Size
              + SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.MEDeviceNum.Size
              + SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.MESpeed.Size
              + SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.MELowVisibility.Size
              + SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.LocationData.Size;

        #endregion
    }
}
