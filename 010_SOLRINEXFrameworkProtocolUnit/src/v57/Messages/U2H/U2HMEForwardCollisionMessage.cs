using System;
using System.Xml;
using System.Xml.Serialization;
using SOLRINEX.Framework.Protocol.Base.Interface.Exceptions;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v57.Message;
using SOLRINEX.Framework.Protocol.Unit.v57.Message.Field;
using static SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields;

namespace SOLRINEX.Framework.Protocol.Unit.v57.Messages.U2H
{
    /// <summary>
    /// U2H Message that is sent for the ME forward collision warning.
    /// </summary>
    public class U2HMEForwardCollisionMessage : BaseU2HMessage, IU2HMEForwardCollisionMessage
    {
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.MEForwardCollision.Command;

        /// <summary>
        /// The leading 1 is counted together with the payload fields; the result is added to the
        /// base size in ConstantSize.
        /// </summary>
        protected static readonly int UNIT_U2HCMD_ME_FORWARD_COLLISION_MESSAGE_SIZE =
            1 + SSN.Size + MEDeviceNum.Size + Fields.MESpeed.Size + Fields.MELowVisibility.Size + LocationData.Size;

        /// <summary>
        /// Used by XML deserialization; ReadXml replaces every field afterwards.
        /// </summary>
        public U2HMEForwardCollisionMessage()
            : this(0, 0, 0, 0, 0, null)
        {
        }

        /// <summary>
        /// Constructor that builds a UnitToHostMeForwardCollisionMessage from the fields provided.
        /// </summary>
        /// <param name="uiUnitId">The unit message number.</param>
        /// <param name="unitSessionNumber">Unit Session Number.</param>
        /// <param name="medevnum">ME alert device number.</param>
        /// <param name="mespeed">ME alert device speed from msb radar to lsb laser.</param>
        /// <param name="melowvisibility">ME alert visibiliy of the source.</param>
        /// <param name="location">Unit's Gps coordinate during receipt of first ME message, UTC in seconds.</param>
        public U2HMEForwardCollisionMessage(uint uiUnitId, UInt16 unitSessionNumber, byte medevnum, byte mespeed,
                                            byte melowvisibility, ILocation location)
            : base(COMMAND, (short) UNIT_U2HCMD_ME_FORWARD_COLLISION_MESSAGE_SIZE, uiUnitId)
        {
            // Fields are added in wire order, and the byte constructor below must add them in the
            // same order.
            AddField(new UnitMessageFieldUShort(SSN.Name, unitSessionNumber));
            AddField(new UnitMessageFieldByte(MEDeviceNum.Name, medevnum));
            AddField(new UnitMessageFieldByte(Fields.MESpeed.Name, mespeed));
            AddField(new UnitMessageFieldByte(Fields.MELowVisibility.Name, melowvisibility));
            AddField(new LocationDataField(LocationData.Name, location));

            // Serializes the fields now, so the raw buffer is valid right after construction.
            FieldsToBuffer();
        }

        /// <summary>
        /// Constructor for u2h me forward collision message.
        /// </summary>
        /// <param name="memessage">Message</param>
        public U2HMEForwardCollisionMessage(byte[] memessage) : base(COMMAND, memessage)
        {
            // Checked before any field is added, so a short buffer fails without leaving a partly
            // parsed message.
            if (memessage.Length < ConstantSize)
            {
                throw new SOLRINEXProtocolException("Buffer length is to short", memessage);
            }

            // Same field order as the building constructor; BufferToFields reads by position.
            AddField(new UnitMessageFieldUShort(SSN.Name));
            AddField(new UnitMessageFieldByte(MEDeviceNum.Name));
            AddField(new UnitMessageFieldByte(Fields.MESpeed.Name));
            AddField(new UnitMessageFieldByte(Fields.MELowVisibility.Name));
            AddField(new LocationDataField(LocationData.Name));

            BufferToFields();
        }

        /// <summary>
        /// Property for the M.E Message Speed for msb transmitter to msb laser.
        /// </summary>
        public byte MESpeed
        {
            get { return (byte) this[Fields.MESpeed.Name].GetValue(); }
            // Each private setter rewrites the buffer so the bytes stay in step with the field
            // after ReadXml.
            private set
            {
                ((UnitMessageFieldByte) this[Fields.MESpeed.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Property for the M.E Device Number of the message.
        /// </summary>
        public byte MEDeviceNumber
        {
            get { return (byte) this[MEDeviceNum.Name].GetValue(); }
            private set
            {
                ((UnitMessageFieldByte) this[MEDeviceNum.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Property for the low visibility of the M.E Alert.
        /// </summary>
        public byte MELowVisibility
        {
            get { return (byte) this[Fields.MELowVisibility.Name].GetValue(); }
            private set
            {
                ((UnitMessageFieldByte) this[Fields.MELowVisibility.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Unit Session Serial number.
        /// </summary>
        public int UnitSessionSN
        {
            // The field is a ushort; it is widened to int here.
            get { return Convert.ToInt32(this[SSN.Name].GetValue()); }
            private set
            {
                ((UnitMessageFieldUShort) this[SSN.Name]).SetValue((ushort) value);
                FieldsToBuffer();
            }
        }


        /// <summary>
        /// The location data. Indicates unit position during receipt of first ME message, UTC in seconds.
        /// </summary>
        public ILocation Location
        {
            get { return (ILocation) this[LocationData.Name].GetValue(); }
            private set
            {
                ((LocationDataField) this[LocationData.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Size of the message.
        /// </summary>
        public override int ConstantSize
        {
            get { return base.ConstantSize + UNIT_U2HCMD_ME_FORWARD_COLLISION_MESSAGE_SIZE; }
        }


        /// <summary>
        /// Boolean flag to indicate if the M.E Message is valid. Validates the timestamp and passes it to message base.
        /// </summary>
        public override bool IsValid
        {
            // A message fails validation when its location timestamp is invalid, even if the base
            // checks pass.
            get { return (base.IsValid && IsValidTimeStamp); }
        }

        /// <summary>
        /// Date Time value for the message starting time. Use this to get or set timestamp information in related messages.
        /// </summary>
        public DateTime TimeStamp
        {
            // The timestamp is stored on Location, so a null Location throws here.
            get { return Location.Timestamp; }
            // The location is a decoded copy, so it is changed and written back, which rebuilds
            // the raw buffer.
            set { var location = Location; location.Timestamp = value; Location = location; }
        }

        /// <summary>
        /// A boolean getter to indicate if the UTC/TimeStamp value for the message is valid.
        /// </summary>
        public bool IsValidTimeStamp
        {
            get { return Location.IsValidTimestamp; }
        }

        /// <summary>
        /// Parses a UnitToHostMeForwardCollisionMessage
        /// </summary>
        /// <param name="reader">reader</param>
        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            // Moves the reader to the element this message's WriteXml emits after the base part.
            reader.ReadToElement(COMMAND.Name);
            // A missing attribute makes Parse throw, and out-of-range text throws an
            // OverflowException.
            UnitSessionSN = int.Parse(reader.GetAttribute(SSN.Name));
            MEDeviceNumber = byte.Parse(reader.GetAttribute(MEDeviceNum.Name));
            MESpeed = byte.Parse(reader.GetAttribute(Fields.MESpeed.Name));
            MELowVisibility = byte.Parse(reader.GetAttribute(Fields.MELowVisibility.Name));
            reader.ReadToElement(LocationData.Name);
            // A fresh Location is filled from XML and then assigned, so the setter writes it back
            // into the buffer.
            var laser = new Location();
            laser.ReadXml(reader);
            Location = laser;
        }

        /// <summary>
        /// Writes a UnitToHostMeForwardCollisionMessage.
        /// </summary>
        /// <param name="writer">writer</param>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(COMMAND.Name);
            writer.WriteAttributeString(SSN.Name, UnitSessionSN.ToString());
            writer.WriteAttributeString(MEDeviceNum.Name, MEDeviceNumber.ToString());
            writer.WriteAttributeString(Fields.MESpeed.Name, MESpeed.ToString());
            writer.WriteAttributeString(Fields.MELowVisibility.Name, MELowVisibility.ToString());
            writer.WriteStartElement(LocationData.Name);
            ((IXmlSerializable) Location).WriteXml(writer);
            // Closes the location element first and then the command element, mirroring the order
            // they were opened.
            writer.WriteEndElement();
            writer.WriteEndElement();
        }
    }
}
