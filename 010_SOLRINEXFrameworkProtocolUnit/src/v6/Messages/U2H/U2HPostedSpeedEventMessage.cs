/*
 * Represents the v6 posted-speed event sent from a unit: a session number, speed limit, speed
 * limit type and three location fixes, taken as start, maximum and end, each a 19-byte
 * LocationDataField. Constructors add the body fields after the envelope and then serialize or
 * parse the whole message once; private setters update one field and rebuild the buffer. Location,
 * TimeStamp and timestamp validity all come from the end fix. XML is written as the envelope
 * element followed by a command element holding three location child elements, and ReadXml walks
 * that same structure.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.v6.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;
using Location = SOLRINEX.Framework.Protocol.Unit.v6.Message.Field.Location;
using LocationDataField = SOLRINEX.Framework.Protocol.Unit.v6.Message.Field.LocationDataField;
using SOLRINEX.Framework.Protocol.Unit.v6.Message;

namespace SOLRINEX.Framework.Protocol.Unit.v6.Messages.U2H
{
    public class U2HPostedSpeedEventMessage : BaseU2HMessage, IU2HPostedSpeedEventMessage
    {
        /// <summary>
        /// Command descriptor shared by all instances and passed to the envelope in both
        /// constructors.
        /// </summary>
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.PostedSpeed.Command; 
        
        #region Constructors

        /// <summary>
        /// Builds a message of zeroed fields; the null locations leave each fix all zero, with no
        /// timestamp.
        /// </summary>
        public U2HPostedSpeedEventMessage()
            : this(0, 0, 0, 0, null, null, null)
        { }

        public U2HPostedSpeedEventMessage(uint uiUnitId, ushort unitSessionNumber, byte speedLimit, byte speedLimitType,
            ILocation startLocation, ILocation maxLocation, ILocation endLocation)
            : base(COMMAND, (short)UNIT_U2H_POSTED_SPEED_MESSAGE_SIZE, uiUnitId, false)
        {
            AddField(new UnitMessageFieldUShort(Fields.SSN.Name, unitSessionNumber));
            AddField(new UnitMessageFieldByte(Fields.SpeedLimit.Name, speedLimit));
            AddField(new UnitMessageFieldByte(Fields.SpeedLimitType.Name, speedLimitType));
            AddField(new LocationDataField(Fields.StartLocationData.Name, startLocation));
            AddField(new LocationDataField(Fields.MaxLocationData.Name, maxLocation));
            AddField(new LocationDataField(Fields.EndLocationData.Name, endLocation));
            // Serializes envelope and body together now that every field has been added.
            FieldsToBuffer();
        }

        public U2HPostedSpeedEventMessage(byte[] postedSpeedMessage)
            : base(COMMAND, postedSpeedMessage, false)
        {
            AddField(new UnitMessageFieldUShort(Fields.SSN.Name));
            AddField(new UnitMessageFieldByte(Fields.SpeedLimit.Name));
            AddField(new UnitMessageFieldByte(Fields.SpeedLimitType.Name));
            AddField(new LocationDataField(Fields.StartLocationData.Name));
            AddField(new LocationDataField(Fields.MaxLocationData.Name));
            AddField(new LocationDataField(Fields.EndLocationData.Name));
            // Parses the buffer only after every body field has been added, so the body is read as
            // well.
            BufferToFields();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Data length passed to the envelope: one byte for the message type plus the sizes of the
        /// six body fields.
        /// </summary>
        protected static readonly int UNIT_U2H_POSTED_SPEED_MESSAGE_SIZE = 1 //message type
            + Fields.SSN.Size
            + Fields.SpeedLimit.Size
            + Fields.SpeedLimitType.Size
            + Fields.StartLocationData.Size 
            + Fields.MaxLocationData.Size 
            + Fields.EndLocationData.Size; 

        public byte SpeedLimit
        {
            get
            {
                return (byte)this[Fields.SpeedLimit.Name].GetValue();
            }

            private set
            {
                ((UnitMessageFieldByte)this[Fields.SpeedLimit.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public int UnitSessionSN 
        {
            get
            {
                // The stored value is a ushort, widened to int here.
                return Convert.ToInt32(this[Fields.SSN.Name].GetValue());
            }
            private set
            {
                ((UnitMessageFieldUShort)this[Fields.SSN.Name]).SetValue((ushort)value);
                FieldsToBuffer();
            }
        }

        public byte SpeedLimitType
        {
            get
            {
                return (byte)this[Fields.SpeedLimitType.Name].GetValue();
            }

            private set
            {
                ((UnitMessageFieldByte)this[Fields.SpeedLimitType.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// The end fix serves as the message's location, and TimeStamp and IsValidTimeStamp are
        /// read from it too.
        /// </summary>
        public ILocation Location
        {
            get { return EndLocation; }
        }

        public ILocation StartLocation 
        { 
            get
            {
                // Each read decodes the raw field into a new Location object.
                return (ILocation)this[Fields.StartLocationData.Name].GetValue();
            }
            private set
            {
                ((LocationDataField)this[Fields.StartLocationData.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public ILocation MaxLocation 
        { 
            get
            {
                return (ILocation)this[Fields.MaxLocationData.Name].GetValue();
            }
            private set
            {
                ((LocationDataField)this[Fields.MaxLocationData.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public ILocation EndLocation 
        { 
            get
            {
                return (ILocation)this[Fields.EndLocationData.Name].GetValue();
            }
            private set
            {
                ((LocationDataField)this[Fields.EndLocationData.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Gets the validity of the message.
        /// </summary>
        public override bool IsValid
        {
            get
            { 
                // Adds the end fix's timestamp check to the base validity.
                return base.IsValid && IsValidTimeStamp;
            }
        }

        /// <summary>
        /// Gets or sets the timestamp from the unit.
        /// </summary>
        public DateTime TimeStamp
        {
            get
            {
                return Location.Timestamp;
            }
            set 
            {
                // EndLocation returns a decoded copy, so it is changed and written back. Setting
                // DateTime.MinValue leaves the stored timestamp unchanged, since SetValue writes
                // it only when it is later than MinValue.
                ILocation endLocation = EndLocation;
                endLocation.Timestamp = value;
                EndLocation = endLocation;
            }
        }

        /// <summary>
        /// Gets the validity of the timestamp
        /// </summary>
        public bool IsValidTimeStamp
        {
            get
            {
                return Location.IsValidTimestamp;
            }
        }

        #endregion

        #region Read/Write xml

        public override void ReadXml(XmlReader reader)
           {
            base.ReadXml(reader);
            // The envelope element has been read by the base class; the command element follows it
            // and carries the scalar attributes.
            reader.ReadToElement(COMMAND.Name);
            SpeedLimit = byte.Parse(reader.GetAttribute(Fields.SpeedLimit.Name));
            UnitSessionSN = int.Parse(reader.GetAttribute(Fields.SSN.Name));
            SpeedLimitType = byte.Parse(reader.GetAttribute(Fields.SpeedLimitType.Name));
            reader.ReadToElement(Fields.StartLocationData.Name);
            // Location.ReadXml reads attributes from the current element, so the reader must be on
            // each location element first; each setter then rebuilds the buffer.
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

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(COMMAND.Name);
	        writer.WriteAttributeString(Fields.SpeedLimit.Name, SpeedLimit.ToString());
            writer.WriteAttributeString(Fields.SSN.Name, UnitSessionSN.ToString());
            writer.WriteAttributeString(Fields.SpeedLimitType.Name, SpeedLimitType.ToString());
            writer.WriteStartElement(Fields.StartLocationData.Name);
            ((IXmlSerializable)StartLocation).WriteXml(writer);
            writer.WriteEndElement();
            writer.WriteStartElement(Fields.MaxLocationData.Name);
            ((IXmlSerializable)MaxLocation).WriteXml(writer);
            writer.WriteEndElement();
            writer.WriteStartElement(Fields.EndLocationData.Name);
            ((IXmlSerializable)EndLocation).WriteXml(writer);
            writer.WriteEndElement();
            // Closes the command element, after the three location children have each been closed.
            writer.WriteEndElement();
        }

        #endregion
    }
}
