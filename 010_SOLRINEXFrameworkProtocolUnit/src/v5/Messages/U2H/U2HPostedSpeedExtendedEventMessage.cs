/*
 * Models a unit-to-host posted-speed event as a message whose named fields (session number, speed
 * limit, limit type, event type and three location records) sit over a byte buffer kept by the
 * base message class. The value constructor registers the fields with their values and writes them
 * out with FieldsToBuffer. The byte constructor registers the same fields empty and fills them
 * from the received bytes with BufferToFields. Each private setter changes one field and then
 * rebuilds the buffer, so the fields and the bytes stay in step. XML reading and writing go
 * through those same properties, and the end location also supplies the message's Location,
 * timestamp and timestamp validity.
 */
using SOLRINEX.Framework.Protocol.Unit.v5.Message;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using SOLRINEX.Framework.Protocol.Base.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using AbstractMessageField = SOLRINEX.Framework.Protocol.Base.Message.Field.AbstractMessageField;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using IBaseUnitCommand = SOLRINEX.Framework.Protocol.Unit.Interface.Commands.IBaseUnitCommand;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using ILocation = SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H.ILocation;
using U2HMessages = SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2HMessages;
using BaseU2HMessage = SOLRINEX.Framework.Protocol.Unit.v5.Message.BaseU2HMessage;
using Fields = SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H
{
    /// <summary>
    /// Sent on speed posting event
    /// </summary>
    public class U2HPostedSpeedExtendedEventMessage : BaseU2HMessage, IU2HPostedSpeedExtendedEventMessage
    {
        #region MessageConstants

        /// <summary>
        /// Command identity shared by every instance; it is passed to both base constructors and
        /// also names the XML element that holds this message's attributes.
        /// </summary>
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.PostedSpeedExtended.Command;

        /// <summary>
        /// Fixed payload length handed to the value constructor's base call: one byte plus the
        /// sizes of the seven fields that both constructors register.
        /// </summary>
        protected static readonly int UNIT_U2H_POSTED_SPEED_EXTENDED_MESSAGE_SIZE = 1 + Fields.SSN.Size + Fields.SpeedLimit.Size + Fields.SpeedLimitType.Size + Fields.EventType.Size +
                                                                           Fields.StartLocationData.Size + Fields.MaxLocationData.Size + Fields.EndLocationData.Size;
        #endregion

        #region PublicProperties

        /// <summary>
        /// Read straight from the named field; the setter is private and is only reached from
        /// ReadXml here, after which the buffer is regenerated.
        /// </summary>
        public byte SpeedLimit
        {
            get { return (byte)this[Fields.SpeedLimit.Name].GetValue(); }
            private set
            {
                ((UnitMessageFieldByte)this[Fields.SpeedLimit.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }
        /// <summary>
        /// Exposed as int but stored as a ushort, so the setter's unchecked cast wraps values
        /// outside 0..65535, e.g. 70000 is stored as 4464.
        /// </summary>
        public int UnitSessionSN
        {
            get { return Convert.ToInt32(this[Fields.SSN.Name].GetValue()); }
            private set
            {
                ((UnitMessageFieldUShort)this[Fields.SSN.Name]).SetValue((ushort)value);
                FieldsToBuffer();
            }
        }

        public byte SpeedLimitType
        {
            get { return (byte)this[Fields.SpeedLimitType.Name].GetValue(); }
            private set
            {
                ((UnitMessageFieldByte)this[Fields.SpeedLimitType.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// The end location stands in for the message's single Location, and TimeStamp and
        /// IsValidTimeStamp both read through it.
        /// </summary>
        public ILocation Location => EndLocation;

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
        /// A message with valid base data is still rejected when the end location's timestamp is
        /// not valid.
        /// </summary>
        public override bool IsValid => base.IsValid && IsValidTimeStamp;

        public DateTime TimeStamp
        {
            get { return Location.Timestamp; }
            // The end location is a decoded copy, so it is changed and written back through
            // EndLocation, which rebuilds the byte buffer.
            set { var endLocation = EndLocation; endLocation.Timestamp = value; EndLocation = endLocation; }
        }

        public bool IsValidTimeStamp => Location.IsValidTimestamp;

        public byte EventType
        {
            get { return (byte)this[Fields.EventType.Name].GetValue(); }
            private set
            {
                ((UnitMessageFieldByte)this[Fields.EventType.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        #endregion


        #region Construction /  Destruction / Cloning

        /// <summary>
        /// Zero ids, zero bytes and null locations give a blank message that ReadXml can fill
        /// afterwards.
        /// </summary>
        public U2HPostedSpeedExtendedEventMessage()
            : this(0, default(ushort), default(byte), default(byte), default(byte), null, null, null)
        {
        }

        public U2HPostedSpeedExtendedEventMessage(uint uiUnitId, ushort unitSessionNumber,
            byte speedLimit, byte speedLimitType, byte eventType,
            ILocation startLocation,
            ILocation maxLocation,
            ILocation endLocation)
            : base(COMMAND, (short)UNIT_U2H_POSTED_SPEED_EXTENDED_MESSAGE_SIZE,
                uiUnitId, false)
        {
            // Both constructors register these seven fields in this same order under the same
            // names, and the size constant covers exactly this set, so a field added or moved must
            // be changed in both places.
            AddField(new UnitMessageFieldUShort(Fields.SSN.Name, unitSessionNumber));
            AddField(new UnitMessageFieldByte(Fields.SpeedLimit.Name, speedLimit));
            AddField(new UnitMessageFieldByte(Fields.SpeedLimitType.Name, speedLimitType));
            AddField(new UnitMessageFieldByte(Fields.EventType.Name, eventType));
            AddField(new LocationDataField(Fields.StartLocationData.Name, startLocation));
            AddField(new LocationDataField(Fields.MaxLocationData.Name, maxLocation));
            AddField(new LocationDataField(Fields.EndLocationData.Name, endLocation));
            // Serializes the constructor arguments so the message bytes are ready without any
            // setter being called.
            FieldsToBuffer();
        }

        /// <summary>
        /// Decoding path for received bytes: the base class takes the raw array, and the fields are
        /// only filled once all of them are registered.
        /// </summary>
        public U2HPostedSpeedExtendedEventMessage(Byte[] postedSpeedMessage)
            : base(COMMAND, postedSpeedMessage, false)
        {
            AddField(new UnitMessageFieldUShort(Fields.SSN.Name));
            AddField(new UnitMessageFieldByte(Fields.SpeedLimit.Name));
            AddField(new UnitMessageFieldByte(Fields.SpeedLimitType.Name));
            AddField(new UnitMessageFieldByte(Fields.EventType.Name));
            AddField(new LocationDataField(Fields.StartLocationData.Name));
            AddField(new LocationDataField(Fields.MaxLocationData.Name));
            AddField(new LocationDataField(Fields.EndLocationData.Name));
            // Must come after the last AddField, since it decodes into whatever fields are
            // registered at that point.
            BufferToFields();
        }

        #endregion

        #region IXmlSerializable

        /// <summary>
        /// The base part is read first, then the reader moves to the command element; a missing
        /// attribute makes GetAttribute return null and the Parse call throw ArgumentNullException,
        /// leaving the earlier fields already set.
        /// </summary>
        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);

            reader.ReadToElement(COMMAND.Name);

            SpeedLimit = byte.Parse(reader.GetAttribute(Fields.SpeedLimit.Name));
            UnitSessionSN = int.Parse(reader.GetAttribute(Fields.SSN.Name));
            SpeedLimitType = byte.Parse(reader.GetAttribute(Fields.SpeedLimitType.Name));
            EventType = byte.Parse(reader.GetAttribute(Fields.EventType.Name));

            // Each location is read into a new Location object and assigned through its property,
            // so the buffer is rebuilt once per location as well as once per scalar attribute.
            reader.ReadToElement(Fields.StartLocationData.Name);
            var startLocation = new Message.Field.Location();
            startLocation.ReadXml(reader);
            StartLocation = startLocation;

            reader.ReadToElement(Fields.MaxLocationData.Name);
            var maxLocation = new Message.Field.Location();
            maxLocation.ReadXml(reader);
            MaxLocation = maxLocation;

            reader.ReadToElement(Fields.EndLocationData.Name);
            var endLocation = new Message.Field.Location();
            endLocation.ReadXml(reader);
            EndLocation = endLocation;
        }

        /// <summary>
        /// Mirrors ReadXml: the scalar attributes go on the command element, each location becomes
        /// a child element wrapping its own XML, and the last WriteEndElement closes the command
        /// element.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);

            writer.WriteStartElement(COMMAND.Name);

            writer.WriteAttributeString(Fields.SpeedLimit.Name, SpeedLimit.ToString());
            writer.WriteAttributeString(Fields.SSN.Name, UnitSessionSN.ToString());
            writer.WriteAttributeString(Fields.SpeedLimitType.Name, SpeedLimitType.ToString());
            writer.WriteAttributeString(Fields.EventType.Name, EventType.ToString());

            writer.WriteStartElement(Fields.StartLocationData.Name);
            ((IXmlSerializable)StartLocation).WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteStartElement(Fields.MaxLocationData.Name);
            ((IXmlSerializable)MaxLocation).WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteStartElement(Fields.EndLocationData.Name);
            ((IXmlSerializable)EndLocation).WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteEndElement();
        }

        #endregion
    }
}
