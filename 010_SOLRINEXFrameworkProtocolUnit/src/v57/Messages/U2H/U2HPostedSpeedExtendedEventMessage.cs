/*
 * Carries the unit-to-host extended posted speed event. It holds a session number, the speed
 * limit, its type, an event type and three location records for where the event started, peaked
 * and ended. The message has a fixed size computed from the field sizes, and both constructors
 * register the seven fields in the same order. The parameter path serializes fields to the buffer,
 * while the buffer path parses the buffer into fields. The end location doubles as the event's
 * Location and is the source of its timestamp and timestamp validity. In XML, the scalars are
 * stored as attributes followed by three location child elements.
 */
using System.Xml;
using System.Xml.Serialization;
using System;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v57.Message;
using SOLRINEX.Framework.Protocol.Unit.v57.Message.Field;
using Fields = SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields;

namespace SOLRINEX.Framework.Protocol.Unit.v57.Messages.U2H
{
    public class U2HPostedSpeedExtendedEventMessage : BaseU2HMessage, IU2HPostedSpeedExtendedEventMessage
    {
        #region Members

        /// <summary>
        /// Default constructor.
        /// </summary>
        public U2HPostedSpeedExtendedEventMessage()
            : this(0, 0, 0, 0, 0,null,null,null)
        {
        }

        /// <summary>
        /// Constructor with parameters.
        /// </summary>
        public U2HPostedSpeedExtendedEventMessage(uint uiUnitId, ushort unitSessionNumber, byte speedLimit, byte speedLimitType, byte eventType, ILocation startLocation, ILocation maxLocation, ILocation endLocation)
            : base(COMMAND, (short)UNIT_U2H_POSTED_SPEED_EXTENDED_MESSAGE_SIZE, uiUnitId, false)
        {
            // There is no variable part: the declared length is the fixed
            // UNIT_U2H_POSTED_SPEED_EXTENDED_MESSAGE_SIZE whatever values are given.
            AddField(new UnitMessageFieldUShort(Fields.SSN.Name, unitSessionNumber));
            AddField(new UnitMessageFieldByte(Fields.SpeedLimit.Name, speedLimit));
            AddField(new UnitMessageFieldByte(Fields.SpeedLimitType.Name, speedLimitType));
            AddField(new UnitMessageFieldByte(Fields.EventType.Name, eventType));
            AddField(new LocationDataField(Fields.StartLocationData.Name, startLocation));
            AddField(new LocationDataField(Fields.MaxLocationData.Name, maxLocation));
            AddField(new LocationDataField(Fields.EndLocationData.Name, endLocation));
        
            FieldsToBuffer();
        }

        /// <summary>
        /// Constructor builds message from buffer.
        /// </summary>
        public U2HPostedSpeedExtendedEventMessage(byte[] postedSpeedMessage)
            : base(COMMAND, postedSpeedMessage, false)
        {
            // Same field order as the parameter constructor, so both paths describe one layout.
            AddField(new UnitMessageFieldUShort(Fields.SSN.Name));
            AddField(new UnitMessageFieldByte(Fields.SpeedLimit.Name));
            AddField(new UnitMessageFieldByte(Fields.SpeedLimitType.Name));
            AddField(new UnitMessageFieldByte(Fields.EventType.Name));
            AddField(new LocationDataField(Fields.StartLocationData.Name));
            AddField(new LocationDataField(Fields.MaxLocationData.Name));
            AddField(new LocationDataField(Fields.EndLocationData.Name));

            BufferToFields();
        }
        #endregion
        #region Properties

        static readonly private IBaseUnitCommand COMMAND = U2HMessages.Messages.PostedSpeedExtended.Command;
        /// <summary>
        /// Sum of one leading byte and the seven field sizes; it is passed to the base as the total
        /// length.
        /// </summary>
        protected readonly static int UNIT_U2H_POSTED_SPEED_EXTENDED_MESSAGE_SIZE = 1 + Fields.SSN.Size + Fields.SpeedLimit.Size + Fields.SpeedLimitType.Size + Fields.EventType.Size + Fields.StartLocationData.Size + Fields.MaxLocationData.Size + Fields.EndLocationData.Size;

        public byte SpeedLimit
        {
            get => (byte)this[Fields.SpeedLimit.Name].GetValue();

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
                // Widens the stored ushort session number to int.
                return Convert.ToInt32(this[Fields.SSN.Name].GetValue());
            }

            // Values above 65535 lose their high bits in the ushort cast under the default
            // unchecked context, so 70000 becomes 4464.
            private set
            {
                ((UnitMessageFieldUShort)this[Fields.SSN.Name]).SetValue((ushort)value);
                FieldsToBuffer();
            }
        }

        public byte SpeedLimitType
        {
            get => (byte)this[Fields.SpeedLimitType.Name].GetValue();

            private set
            {
                ((UnitMessageFieldByte)this[Fields.SpeedLimitType.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public ILocation Location
        {
            get
            {
                // The end location stands for the whole event, so TimeStamp and IsValidTimeStamp
                // also read from it.
                return EndLocation;
            }
        }

        public ILocation StartLocation
        {
            get => (ILocation)this[Fields.StartLocationData.Name].GetValue();

            private set
            {
                ((LocationDataField)this[Fields.StartLocationData.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public ILocation MaxLocation
        {
            get => (ILocation)this[Fields.MaxLocationData.Name].GetValue();

            private set
            {
                ((LocationDataField)this[Fields.MaxLocationData.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public ILocation EndLocation
        {
            get => (ILocation)this[Fields.EndLocationData.Name].GetValue();

            private set
            {
                ((LocationDataField)this[Fields.EndLocationData.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }
        public override bool IsValid
        {
            get
            {
                // A message counts as valid only when the base checks pass and the end location's
                // timestamp is valid.
                return base.IsValid && IsValidTimeStamp;
            }
        }

        public DateTime TimeStamp
        {
            get { return Location.Timestamp; }
            // The end location is a decoded copy, so it is changed and written back through
            // EndLocation, which rebuilds the buffer.
            set
            {
                ILocation location = Location;
                location.Timestamp = value;
                EndLocation = location;
            }
        }


        public bool IsValidTimeStamp
        {
            // There is no separate timestamp field; validity comes from the end location record.
            get { return Location.IsValidTimestamp; }
        }

        public byte EventType
        {
            get => (byte)this[Fields.EventType.Name].GetValue();

            private set
            {
                ((UnitMessageFieldByte)this[Fields.EventType.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Read XML
        /// </summary>
        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(COMMAND.Name);
            // byte.Parse throws when an attribute is missing or out of range, such as "300". The
            // session number is parsed as int and then narrowed by the setter.
            SpeedLimit = byte.Parse(reader.GetAttribute(Fields.SpeedLimit.Name));
            UnitSessionSN = int.Parse(reader.GetAttribute(Fields.SSN.Name));
            SpeedLimitType = byte.Parse(reader.GetAttribute(Fields.SpeedLimitType.Name));
            EventType = byte.Parse(reader.GetAttribute(Fields.EventType.Name));

            // Each location is read into a new Location and assigned through its setter, which
            // rebuilds the buffer. The three elements are read in the order WriteXml writes them:
            // start, max, then end.
            reader.ReadToElement(Fields.StartLocationData.Name);
            Location startLocation = new Location();
            startLocation.ReadXml(reader);
            StartLocation = startLocation;

            reader.ReadToElement(Fields.MaxLocationData.Name);
            Location maxLocation = new Location();
            maxLocation.ReadXml(reader);
            MaxLocation = maxLocation;
            
            reader.ReadToElement(Fields.EndLocationData.Name);
            Location location = new Location();
            location.ReadXml(reader);
            EndLocation = location;

        }

        /// <summary>
        /// Write XML
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(COMMAND.Name);
            writer.WriteAttributeString(Fields.SpeedLimit.Name, SpeedLimit.ToString());
            writer.WriteAttributeString(Fields.SSN.Name, UnitSessionSN.ToString());
            writer.WriteAttributeString(Fields.SpeedLimitType.Name, SpeedLimitType.ToString());
            writer.WriteAttributeString(Fields.EventType.Name, EventType.ToString());

            // Each location is wrapped in an element named after its field and writes its own
            // content. The cast to IXmlSerializable throws if the stored ILocation does not
            // implement it.
            writer.WriteStartElement(Fields.StartLocationData.Name);
            ((IXmlSerializable)StartLocation).WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteStartElement(Fields.MaxLocationData.Name);
            ((IXmlSerializable)MaxLocation).WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteStartElement(Fields.EndLocationData.Name);
            ((IXmlSerializable)EndLocation).WriteXml(writer);
            writer.WriteEndElement();

            // Closes the command element opened before the attributes.
            writer.WriteEndElement();
        }

        #endregion
    }
}
