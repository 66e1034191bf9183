/*
 * Defines the posted-speed extended event a unit sends to the host, and converts it between raw
 * bytes, typed properties and XML. There are two ways to build one. The value constructor
 * registers fields holding the given values and packs them into the byte buffer with
 * FieldsToBuffer. The byte-array constructor registers empty fields in the same order and fills
 * them with BufferToFields. Every private setter writes its field and then repacks the buffer, so
 * the buffer always matches the fields. The end location carries the event's timestamp, and
 * IsValid depends on it.
 */
using System;
using System.Xml;

using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v6.Message;
using SOLRINEX.Framework.Protocol.Unit.v6.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;
using Location = SOLRINEX.Framework.Protocol.Unit.v6.Message.Field.Location;
using LocationDataField = SOLRINEX.Framework.Protocol.Unit.v6.Message.Field.LocationDataField;


namespace SOLRINEX.Framework.Protocol.Unit.v6.Messages.U2H
{
    public class U2HPostedSpeedExtendedEventMessage : BaseU2HMessage, IU2HPostedSpeedExtendedEventMessage
    {
        /// <summary>
        /// Shared by both constructors and by the XML methods, where its Name is the element that
        /// wraps the message's attributes.
        /// </summary>
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.PostedSpeedExtended.Command;

        /// <summary>
        /// Message size is one extra byte plus the size of each field. The terms are summed, so
        /// their order here need not match the order in which the fields are registered.
        /// </summary>
        protected static readonly int UNIT_U2H_POSTED_SPEED_EXTENDED_MESSAGE_SIZE =
            1 +
            Fields.SSN.Size +
            Fields.SpeedLimit.Size +
            Fields.SpeedLimitType.Size +
            Fields.EventType.Size +
            Fields.StartLocationData.Size +
            Fields.MaxLocationData.Size +
            Fields.EndLocationData.Size;

        #region IU2HPostedSpeedEventMessage Members

        /// <summary>
        /// Like the other setters, this writes the field and then calls FieldsToBuffer, so the
        /// packed bytes never lag behind the property.
        /// </summary>
        public byte EventType
        {
            // The (byte) cast is an unboxing conversion, so the field must hold a boxed byte; any
            // other numeric type would throw InvalidCastException.
            get { return (byte)this[Fields.EventType.Name].GetValue(); }

            private set
            {
                ((UnitMessageFieldByte)this[Fields.EventType.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public byte SpeedLimit
        {
            get { return (byte)this[Fields.SpeedLimit.Name].GetValue(); }

            private set
            {
                ((UnitMessageFieldByte)this[Fields.SpeedLimit.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public Int32 UnitSessionSN
        {
            // Convert.ToInt32 accepts the boxed UInt16 held by the SSN field, where a direct (int)
            // unboxing cast would throw.
            get { return Convert.ToInt32(this[Fields.SSN.Name].GetValue()); }

            private set
            {
                ((UnitMessageFieldUShort)this[Fields.SSN.Name]).SetValue((UInt16)value);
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
        /// The message's single Location is its end location, so TimeStamp, IsValidTimeStamp and
        /// IsValid all read the end point.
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

		public override bool IsValid
		{
			// A message passes only if the base checks succeed and the end location's timestamp is
			// also valid.
			get { return base.IsValid && IsValidTimeStamp; }
		}

		#endregion IU2HPostedSpeedEventMessage Members

		#region IU2HPostedSpeedExtendedEventMessage Members

		public DateTime TimeStamp
		{
			get
			{
				return Location.Timestamp;
			}
			// This writes to a copy of the end location and stores it back through the
			// EndLocation setter, which re-packs the buffer.
			set
			{
				var endLocation = EndLocation;
				endLocation.Timestamp = value;
				EndLocation = endLocation;
			}
		}
		public bool IsValidTimeStamp
		{
			get { return Location.IsValidTimestamp; }
		}

		#endregion

		/// <summary>
		/// Zero ids and values with null locations.
		/// </summary>
		public U2HPostedSpeedExtendedEventMessage()
            : this(0,0,0,0,0, null, null, null)
        {
        }

        /// <summary>
        /// Fields are registered in the same order as in the byte-array constructor, and
        /// FieldsToBuffer then packs the given values into the buffer.
        /// </summary>
        public U2HPostedSpeedExtendedEventMessage(UInt32 uiUnitId, UInt16 unitSessionNumber, byte speedLimit, byte speedLimitType, byte eventType, ILocation startLocation, ILocation maxLocation, ILocation endLocation)
            : base(COMMAND, (short)UNIT_U2H_POSTED_SPEED_EXTENDED_MESSAGE_SIZE, uiUnitId, false)
        {
            AddField(new UnitMessageFieldUShort(Fields.SSN.Name, unitSessionNumber));
            AddField(new UnitMessageFieldByte(Fields.SpeedLimit.Name, speedLimit));
            AddField(new UnitMessageFieldByte(Fields.SpeedLimitType.Name, speedLimitType));
            AddField(new LocationDataField(Fields.StartLocationData.Name, startLocation));
            AddField(new LocationDataField(Fields.MaxLocationData.Name, maxLocation));
            AddField(new LocationDataField(Fields.EndLocationData.Name, endLocation));
            AddField(new UnitMessageFieldByte(Fields.EventType.Name, eventType));
            FieldsToBuffer();
        }

        /// <summary>
        /// Empty fields are registered first so BufferToFields has somewhere to decode the received
        /// bytes into; the order must match the value constructor.
        /// </summary>
        public U2HPostedSpeedExtendedEventMessage(byte[] postedSpeedMessage)
            : base(COMMAND, postedSpeedMessage, false)
        {
            AddField(new UnitMessageFieldUShort(Fields.SSN.Name));
            AddField(new UnitMessageFieldByte(Fields.SpeedLimit.Name));
            AddField(new UnitMessageFieldByte(Fields.SpeedLimitType.Name));
            AddField(new LocationDataField(Fields.StartLocationData.Name));
            AddField(new LocationDataField(Fields.MaxLocationData.Name));
            AddField(new LocationDataField(Fields.EndLocationData.Name));
            AddField(new UnitMessageFieldByte(Fields.EventType.Name));
            BufferToFields();
        }

        /// <summary>
        /// Expects the command element with four attributes. If an attribute is absent,
        /// GetAttribute returns null and byte.Parse or int.Parse throws ArgumentNullException. Each
        /// assignment goes through a setter, so the buffer is repacked after every value.
        /// </summary>
        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(COMMAND.Name);
            SpeedLimit = byte.Parse(reader.GetAttribute(Fields.SpeedLimit.Name));
            UnitSessionSN = int.Parse(reader.GetAttribute(Fields.SSN.Name));
            SpeedLimitType = byte.Parse(reader.GetAttribute(Fields.SpeedLimitType.Name));
            EventType = byte.Parse(reader.GetAttribute(Fields.EventType.Name));

            // The location child elements are read in the order start, max, end, which is the
            // order WriteXml emits them.
            reader.ReadToElement(Fields.StartLocationData.Name);
            var startLocation = new Location();
            startLocation.ReadXml(reader);
            StartLocation = startLocation;

            reader.ReadToElement(Fields.MaxLocationData.Name);
            var maxLocation = new Location();
            maxLocation.ReadXml(reader);
            MaxLocation = maxLocation;

            reader.ReadToElement(Fields.EndLocationData.Name);
            var endLocation = new Location();
            endLocation.ReadXml(reader);
            EndLocation = endLocation;
        }

        /// <summary>
        /// Mirrors ReadXml: the four attributes on the command element, followed by the three
        /// location child elements, each in its own element.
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
            StartLocation.WriteXml(writer);
            writer.WriteEndElement();
            writer.WriteStartElement(Fields.MaxLocationData.Name);
            MaxLocation.WriteXml(writer);
            writer.WriteEndElement();
            writer.WriteStartElement(Fields.EndLocationData.Name);
            EndLocation.WriteXml(writer);
            writer.WriteEndElement();
            // Closes the command element opened at the start of this method.
            writer.WriteEndElement();
        }
    }
}
