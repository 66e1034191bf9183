/*
 * Represents a unit-to-host posted speed limit event as named fields: session number, speed limit,
 * limit type, and start, max and end locations. These fields are kept in step with a packed byte
 * buffer, and the message can be converted to and from XML. The value constructor adds filled
 * fields and then packs them with FieldsToBuffer. The byte-array constructor adds empty fields in
 * the same order and then fills them with BufferToFields. Each private setter repacks the buffer
 * after changing one field, and the timestamp and its validity come from the end location.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v5.Message;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H
{
    [Serializable]
    public class U2HPostedSpeedEventMessage : BaseU2HMessage, IU2HPostedSpeedEventMessage
    {
        #region Fields

        /// <summary>
        /// Shared by every instance; it is passed to the base constructors and its Name is the XML
        /// element that wraps this message's attributes.
        /// </summary>
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.PostedSpeed.Command;


        /// <summary>
        /// One byte beyond the six listed field sizes; the constructor casts this total to short
        /// for the base class.
        /// </summary>
        protected static readonly int UNIT_U2H_POSTED_SPEED_MESSAGE_SIZE = 1 + Fields.SSN.Size +
                                                                           Fields.SpeedLimit.Size +
                                                                           Fields.SpeedLimitType.Size +
                                                                           Fields.StartLocationData.Size  + 
                                                                           Fields.MaxLocationData.Size +
                                                                           Fields.EndLocationData.Size;

        #endregion

        #region Constructors

        /// <summary>
        /// Gives zero numeric fields and null locations, so all six fields exist before ReadXml
        /// assigns them through the setters.
        /// </summary>
        public U2HPostedSpeedEventMessage()
            : this(0, 0, 0, 0, null, null,null)
        {
        }

        public U2HPostedSpeedEventMessage(uint uiUnitId, ushort unitSessionNumber, byte speedLimit,
                                          byte speedLimitType, ILocation startLocation , ILocation maxLocation , ILocation endLocation)
            : base(COMMAND, (short)UNIT_U2H_POSTED_SPEED_MESSAGE_SIZE, uiUnitId)
        {
            // Field order here matches the byte-array constructor below; keep both lists in step
            // when adding or moving a field.
            AddField(new UnitMessageFieldUShort(Fields.SSN.Name,unitSessionNumber ));
            AddField(new UnitMessageFieldByte(Fields.SpeedLimit.Name, speedLimit));
            AddField(new UnitMessageFieldByte(Fields.SpeedLimitType.Name,speedLimitType));
            AddField(new LocationDataField(Fields.StartLocationData.Name, startLocation));
            AddField(new LocationDataField(Fields.MaxLocationData.Name, maxLocation));
            AddField(new LocationDataField(Fields.EndLocationData.Name, endLocation));
            // Packs only after all six fields are added, so the buffer reflects the complete set.
            FieldsToBuffer();
        }

        /// <summary>
        /// Parses a received message: the empty fields must all be added before BufferToFields
        /// fills them from the bytes.
        /// </summary>
        public U2HPostedSpeedEventMessage(byte[] postedSpeedMessage)
            : base(COMMAND, postedSpeedMessage)
        {
            AddField(new UnitMessageFieldUShort(Fields.SSN.Name));
            AddField(new UnitMessageFieldByte(Fields.SpeedLimit.Name));
            AddField(new UnitMessageFieldByte(Fields.SpeedLimitType.Name));
            AddField(new LocationDataField(Fields.StartLocationData.Name));
            AddField(new LocationDataField(Fields.MaxLocationData.Name));
            AddField(new LocationDataField(Fields.EndLocationData.Name));
            BufferToFields();
        }


        #endregion

        #region Properties

        /// <summary>
        /// Stores the Posted Speed Limit
        /// </summary>
        public byte SpeedLimit
        {
            // The field stores its value as an object, so it is cast back to byte here.
            get { return (byte)this[Fields.SpeedLimit.Name].GetValue(); }
            private set
            {
                ((UnitMessageFieldByte)this[Fields.SpeedLimit.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Stores the Unit Controller Session Sequence Number
        /// </summary>
        public int UnitSessionSN
        {
            // Stored as a ushort but exposed as int; the setter's cast means, in the default
            // unchecked context, 65536 is stored as 0.
            get { return Convert.ToInt32(this[Fields.SSN.Name].GetValue()); }
            private set
            {
                ((UnitMessageFieldUShort)this[Fields.SSN.Name]).SetValue((ushort)value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Stores the Speed limit sign type
        /// </summary>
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
        /// Exposes the end location as the message's single location.
        /// </summary>
        public ILocation Location
        {
            get { return EndLocation; }
        }

        /// <summary>
        /// Stores the Speed Limit sign Start Location
        /// </summary>
        public ILocation StartLocation
        {
            get { return (ILocation)this[Fields.StartLocationData.Name].GetValue(); }
            private set
            {
                ((LocationDataField)this[Fields.StartLocationData.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }
        /// <summary>
        /// Stores the Speed Limit sign MAX Location
        /// </summary>
        public ILocation MaxLocation
        {
            get { return (ILocation)this[Fields.MaxLocationData.Name].GetValue(); }
            private set
            {
                ((LocationDataField)this[Fields.MaxLocationData.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }
        
        /// <summary>
        /// Stores the Speed Limit sign End Location
        /// </summary>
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
        /// Adds a check that the end location's timestamp is valid to the base validity.
        /// </summary>
        public override bool IsValid { get { return base.IsValid && IsValidTimeStamp; } }

        public DateTime TimeStamp
        {
            get { return Location.Timestamp; }
            // Assigning the location back through the EndLocation setter runs FieldsToBuffer, so
            // the packed bytes carry the new timestamp.
            set { var endLocation = EndLocation; endLocation.Timestamp = value; EndLocation = endLocation; }
        }

        public bool IsValidTimeStamp
        {
            get { return Location.IsValidTimestamp; }
        }

        #endregion

        #region IXmlSerializable Members

        /// <summary>
        /// Reads in the same order WriteXml writes: base content, the command element's three
        /// attributes, then the start, max and end location elements. Each setter repacks the
        /// buffer, so it is rebuilt six times.
        /// </summary>
        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(COMMAND.Name);

            // A missing attribute gives null from GetAttribute, and byte.Parse then throws,
            // leaving the earlier fields already set.
            SpeedLimit = byte.Parse(reader.GetAttribute(Fields.SpeedLimit.Name));
            UnitSessionSN = int.Parse(reader.GetAttribute(Fields.SSN.Name));
            SpeedLimitType = byte.Parse(reader.GetAttribute(Fields.SpeedLimitType.Name));
            reader.ReadToElement(Fields.StartLocationData.Name);
            // Each location is read into a fresh Location before being assigned, so the field
            // receives a complete object.
            var ReadedStartLocation = new Location();
            ReadedStartLocation.ReadXml(reader);
            StartLocation = ReadedStartLocation;
            reader.ReadToElement(Fields.MaxLocationData.Name);
            var ReadedMaxLocation = new Location();
            ReadedMaxLocation.ReadXml(reader);
            MaxLocation = ReadedMaxLocation;
            reader.ReadToElement(Fields.EndLocationData.Name);
            var ReadedEndLocation = new Location();
            ReadedEndLocation.ReadXml(reader);
            EndLocation  = ReadedEndLocation;
        }

        /// <summary>
        /// Attributes go on the command element before any child element is started, which
        /// XmlWriter requires.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);

            writer.WriteStartElement(COMMAND.Name);

            writer.WriteAttributeString(Fields.SpeedLimit.Name, SpeedLimit.ToString());
            writer.WriteAttributeString(Fields.SSN.Name, UnitSessionSN.ToString());
            writer.WriteAttributeString(Fields.SpeedLimitType.Name, SpeedLimitType.ToString());

            writer.WriteStartElement(Fields.StartLocationData.Name);
            StartLocation.WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteStartElement(Fields.MaxLocationData.Name);
            MaxLocation.WriteXml(writer);
            writer.WriteEndElement();

             writer.WriteStartElement(Fields.EndLocationData.Name);
            EndLocation.WriteXml(writer);
            writer.WriteEndElement();

            // Closes the command element opened after the base content.
            writer.WriteEndElement();
        }

        #endregion
    }
}
