using System;
using System.Globalization;
using System.Xml;
using System.Xml.Serialization;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v6.Message;
using SOLRINEX.Framework.Protocol.Unit.v6.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;
using Location = SOLRINEX.Framework.Protocol.Unit.v6.Message.Field.Location;
using LocationDataField = SOLRINEX.Framework.Protocol.Unit.v6.Message.Field.LocationDataField;
using static SOLRINEX.Framework.Protocol.Unit.v6.Message.Fields;

namespace SOLRINEX.Framework.Protocol.Unit.v6.Messages.U2H
{
    /// <summary>
    /// This message is used to report alert information periodically to the PCP server. 
    /// It is sent when a delta is detected between the current state and the last state. 
    /// Also, the message will be sent every after a certain period even if there is no delta. 
    /// In this case, the message is sent in order to distinguish whether or not the event unit is normal. 
    /// However, it is recommended that the period is not less than 10 minutes 
    /// in order to prevent excessive generation of traffic.
    /// </summary>
    public class U2HMobileTamperingMessage : BaseU2HMessage, IU2HMobileTamperingMessage
    {
        #region Variables

        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.MobileTampering.Command;
        /// <summary>
        /// The literal 1 and 6 are fixed bytes with no size constant in this file;
        /// StartLocationData and EndLocationData use their fixed sizes, so every message has the
        /// same length.
        /// </summary>
        protected static readonly int UNIT_U2H_MOBILE_TAMPERING_MESSAGE_SIZE =
            1 +
            Fields.SSN.Size +
            Fields.TamperingState.Size +
            Fields.DriveId.Size +
            Fields.EventStartTime.Size +
            Fields.Reserved.Size +
            6 +
            Fields.StartLocationData.Size +
            Fields.EndLocationData.Size;

        #endregion Variables

        /// <summary>
        /// Creates a blank message
        /// </summary>
        public U2HMobileTamperingMessage()
            : this(0, 0, 0, 0, DateTime.MinValue, null, null, DateTime.MinValue)
        {            
        }

        /// <summary>
        /// Creates a Event message of given values
        /// </summary>
        /// <param name="uiUnitId">The Unit's Id</param>
        /// <param name="unitSessionNumber">Session number</param>
        /// <param name="tamperingState">Current Tampering state (0: Not Tampered(Green), 1: Tampered(Red))</param>
        /// <param name="driveId">The ride's Id</param>
        /// <param name="eventStartTime">The date/time of the event in local time</param>
        /// <param name="startLocation">The location of the event</param>
        /// <param name="endLocation">The location of the event</param>
        /// <param name="timeStamp">Tampering message time stamp</param>
        public U2HMobileTamperingMessage(UInt32 uiUnitId,
                                 UInt16 unitSessionNumber,
                                 byte tamperingState,
                                 ulong driveId,
                                 DateTime eventStartTime,
                                 ILocation startLocation,
                                 ILocation endLocation,
                                 DateTime timeStamp)
                : base(
                    COMMAND,
                    (Int16)UNIT_U2H_MOBILE_TAMPERING_MESSAGE_SIZE,
                    uiUnitId,
                    false)
        {

            // Added in a different order than the size sum lists them; the binary layout follows
            // this AddField order, and the buffer constructor repeats it exactly.
            AddField(new UnitMessageFieldByte(Fields.TamperingState.Name, tamperingState));
            AddField(new UnitMessageFieldUShort(Fields.SSN.Name, unitSessionNumber));
            AddField(new UnitMessageFieldULong(Fields.DriveId.Name, driveId));

            // Reserved occupies its fixed width with no content given, keeping the later fields at
            // fixed offsets.
            AddField(new UnitMessageFieldBuffer(Fields.Reserved, null));

            // The event start time uses a named TimeStampField, separate from the message
            // TimeStamp that is added last.
            AddField(new TimeStampField(Fields.EventStartTime.Name, eventStartTime));
            AddField(new LocationDataField(Fields.StartLocationData.Name, startLocation));
            AddField(new LocationDataField(Fields.EndLocationData.Name, endLocation));

            // The trailing timestamp is the one IsValidTimeStamp checks.
            AddField(new TimeStampField(timeStamp));
            FieldsToBuffer();
        }

        /// <summary>
        /// Create a message given a buffer
        /// </summary>
        /// <param name="mobileTamperingMessage"></param>
        public U2HMobileTamperingMessage(byte[] mobileTamperingMessage)
            : base(COMMAND, mobileTamperingMessage, false)
        {
            // Must match the sending constructor's order field for field, or values are read from
            // the wrong offsets.
            AddField(new UnitMessageFieldByte(Fields.TamperingState.Name));
            AddField(new UnitMessageFieldUShort(Fields.SSN.Name));
            AddField(new UnitMessageFieldULong(Fields.DriveId.Name));

            AddField(new UnitMessageFieldBuffer(Fields.Reserved, null));

            AddField(new TimeStampField(Fields.EventStartTime.Name));
            AddField(new LocationDataField(Fields.StartLocationData.Name));
            AddField(new LocationDataField(Fields.EndLocationData.Name));

            AddField(new TimeStampField("TimeStamp"));

            // Fills every field from the received buffer; an all-zero or short buffer yields
            // default field values rather than a completed message.
            BufferToFields();            
        }

        #region IU2HMobileTamperingMessage Members

        /// <summary>
        /// Gets and sets the Tampering state 
        /// </summary>
        public byte TamperingState
        {
            get
            {
                return (byte)this[Fields.TamperingState.Name].GetValue();
            }
            set
            {
                ((UnitMessageFieldByte)this[Fields.TamperingState.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Gets and sets the unit session number
        /// </summary>
        public int UnitSessionSN
        {
            get
            {
                // Widens the stored ushort; the setter truncates with an unchecked cast, so values
                // outside 0..65535 wrap.
                return Convert.ToInt32(this[Fields.SSN.Name].GetValue());
            }
            set
            {
                ((UnitMessageFieldUShort)this[Fields.SSN.Name]).SetValue((UInt16)value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Gets and sets the DriveId
        /// </summary>
        public long DriveId
        {
            get
            {
                // The field stores an unsigned 64-bit value; values above long.MaxValue do not fit
                // a long and conversion throws. Negative values given to the setter wrap to large
                // unsigned values.
                return Convert.ToInt64(this[Fields.DriveId.Name].GetValue());
            }
            set
            {
                ((UnitMessageFieldULong)this[Fields.DriveId.Name]).SetValue((UInt64)value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Gets and sets the event start time
        /// </summary>
        public DateTime EventStartTime
        {
            get
            {
                return (DateTime) this[Fields.EventStartTime.Name].GetValue();
            }
            set
            {
                ((ITimeStampField)this[Fields.EventStartTime.Name]).SetDate(value);
                FieldsToBuffer();
            }
        }
        /// <summary>
        /// Gets or sets the location of the vehicle during the event.
        /// </summary>
        public ILocation StartLocation
        {
            get
            {
                return (ILocation) this[Fields.StartLocationData.Name].GetValue();
            }
            set
            {
                ((LocationDataField) this[Fields.StartLocationData.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Gets or sets the end location of the vehicle during the event.
        /// In the mobile app, appear as a last point of tampering location occur, not the current device location
        /// </summary>
        public ILocation EndLocation
        {
            get
            {
                return (ILocation)this[Fields.EndLocationData.Name].GetValue();
            }
            set
            {
                ((LocationDataField)this[Fields.EndLocationData.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Returns true if the object is valid
        /// </summary>
        public override bool IsValid
        {
            get
            {
                // A message counts as valid only if its own timestamp is neither DateTime.MinValue
                // nor MaxValue, so a blank message made by the default constructor is never valid.
                return base.IsValid && IsValidTimeStamp;
            }
        }

        /// <summary>
        /// Gets and sets a message time stamp
        /// </summary>
        public DateTime TimeStamp
        {
            get
            {
                return (DateTime) this["TimeStamp"].GetValue();
            }
            set
            {
                ((ITimeStampField)this["TimeStamp"]).SetDate(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Returns ture if the time stamp is valid
        /// </summary>
        public bool IsValidTimeStamp
        {
            get
            {
                return !DateTime.Equals(DateTime.MinValue, TimeStamp)
                    && !DateTime.Equals(DateTime.MaxValue, TimeStamp);
            }
        }

        #endregion

        #region IXmlSerializable implementation

        /// <summary>
        /// Read the object data from an XmlReader
        /// </summary>
        /// <param name="reader"></param>
        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(COMMAND.Name);
            TamperingState = byte.Parse(reader.GetAttribute(Fields.TamperingState.Name));
            UnitSessionSN = int.Parse(reader.GetAttribute(Fields.SSN.Name));
            DriveId = long.Parse(reader.GetAttribute(Fields.DriveId.Name));

            // Reserved is read and discarded; its XML value never reaches the binary field.
            reader.GetAttribute(Fields.Reserved.Name);

            EventStartTime = DateTime.Parse(reader.GetAttribute(Fields.EventStartTime.Name), CultureInfo.InvariantCulture);
            // Both dates are parsed with the invariant culture, to match the ToString calls in
            // WriteXml.
            TimeStamp = DateTime.Parse(reader.GetAttribute("TimeStamp"), CultureInfo.InvariantCulture);

            // Locations are child elements read after the attributes, so they must follow the
            // attributes in this order, start before end.
            reader.ReadToElement(Fields.StartLocationData.Name);
            Location location = new Location();
            location.ReadXml(reader);
            StartLocation = location;

            reader.ReadToElement(Fields.EndLocationData.Name);
            Location endLocation = new Location();
            endLocation.ReadXml(reader);
            EndLocation = endLocation;
        }

        /// <summary>
        /// Convert the BaseMessage into Xml
        /// </summary>
        /// <param name="writer"></param>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(COMMAND.Name);
            writer.WriteAttributeString(Fields.TamperingState.Name, TamperingState.ToString());
            writer.WriteAttributeString(Fields.SSN.Name, UnitSessionSN.ToString());
            writer.WriteAttributeString(Fields.DriveId.Name, DriveId.ToString());

            writer.WriteAttributeString(Fields.Reserved.Name, string.Empty);

            writer.WriteAttributeString(Fields.EventStartTime.Name, EventStartTime.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString("TimeStamp", TimeStamp.ToString(CultureInfo.InvariantCulture));

            // The casts require both locations to be set; a message built with null locations
            // fails here.
            writer.WriteStartElement(Fields.StartLocationData.Name);            
            ((IXmlSerializable)StartLocation).WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteStartElement(Fields.EndLocationData.Name);
            ((IXmlSerializable)EndLocation).WriteXml(writer);
            writer.WriteEndElement();

            // Closes the command element, which holds both location children.
            writer.WriteEndElement();
        }

        #endregion IXmlSerializable implementation


    }
}
