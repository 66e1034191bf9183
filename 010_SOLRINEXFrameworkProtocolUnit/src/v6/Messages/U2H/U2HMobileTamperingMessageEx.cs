using System;
using System.Globalization;
using System.Xml;
using System.Xml.Serialization;

using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v6.Message;
using SOLRINEX.Framework.Protocol.Unit.v6.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;
using Location = SOLRINEX.Framework.Protocol.Unit.v6.Message.Field.Location;
using LocationDataField = SOLRINEX.Framework.Protocol.Unit.v6.Message.Field.LocationDataField;
using SOLRINEX.Framework.Utils.Time;



namespace SOLRINEX.Framework.Protocol.Unit.v6.Messages.U2H
{
    /// <summary>
    /// Message built from a fixed list of fields. Both constructors must add them in the same
    /// order, because the order of AddField calls is the order of the fields in the buffer.
    /// </summary>
    public class U2HMobileTamperingMessageEx : BaseU2HMessage, IU2HMobileTamperingMessageEx
    {
        #region members
        /// <summary>Command</summary>
        /// <seealso cref="IBaseUnitCommand"/>
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.MobileTamperingEx.Command;

        /// <summary>Unit U2H MobileTamperingEx Message Size in bytes</summary>
        protected static readonly int UNIT_U2H_MOBILE_TAMPERING_EX_MESSAGE_SIZE = 1 + Fields.TamperingState.Size + Fields.SSN.Size + Fields.DriveId.Size + Fields.Reserved.Size + Fields.EventStartTime.Size + Fields.StartLocationData.Size + Fields.EndLocationData.Size + Fields.MaxLocationData.Size + 6;
        #endregion members

        #region constructors
        /// <summary>U2HMobileTamperingExMessage constructor</summary>
        public U2HMobileTamperingMessageEx() : this(0, 0, 0, 0, DateTime.MinValue, null, null, null, DateTime.MinValue)
        {
        }

        /// <summary>U2HMobileTamperingExMessage constructor</summary>
        /// <param name="uiUnitId">Unit Id</param>
        /// <param name="unitSessionNumber">Unit Session Number</param>
        /// <param name="tamperingState">TamperingState</param>
        /// <param name="driveId">Unique DriveID</param>
        /// <param name="eventStartTime">Event Start Time</param>
        /// <param name="startLocation">StartLocation</param>
        /// <param name="endLocation">EndLocation</param>
        /// <param name="maxLocation">MaxLocation</param>
        /// <param name="timeStamp">TimeStamp</param>
        public U2HMobileTamperingMessageEx(uint uiUnitId, ushort unitSessionNumber, byte tamperingState, ulong driveId, DateTime eventStartTime, ILocation startLocation, ILocation endLocation, ILocation maxLocation, DateTime timeStamp)
           : base(COMMAND, (short)UNIT_U2H_MOBILE_TAMPERING_EX_MESSAGE_SIZE, uiUnitId, false)
        {
            // The order below must match the buffer constructor exactly. The last field must end
            // up named "TimeStamp", because the properties look it up by that string.
            AddField(new UnitMessageFieldByte(Fields.TamperingState.Name, tamperingState));
            AddField(new UnitMessageFieldUShort(Fields.SSN.Name, unitSessionNumber));
            AddField(new UnitMessageFieldULong(Fields.DriveId.Name, driveId));
            AddField(new UnitMessageFieldBuffer(Fields.Reserved, null));
            AddField(new TimeStampField(Fields.EventStartTime.Name, eventStartTime));
            AddField(new LocationDataField(Fields.StartLocationData.Name, startLocation));
            AddField(new LocationDataField(Fields.EndLocationData.Name, endLocation));
            AddField(new LocationDataField(Fields.MaxLocationData.Name, maxLocation));            
            AddField(new TimeStampField(timeStamp));
            // Serialises the initial values so the buffer is valid straight after construction.
            FieldsToBuffer();
        }

        /// <summary>U2HMobileTamperingExMessage constructor</summary>
        /// <param name="mobileTamperingMessage">Mobile tampering message buffer</param>
        public U2HMobileTamperingMessageEx(byte[] mobileTamperingMessage)
           : base(COMMAND, mobileTamperingMessage, false)
        {
            // Same order as the value constructor. Fields are created without values and then
            // filled from the buffer by BufferToFields.
            AddField(new UnitMessageFieldByte(Fields.TamperingState.Name));
            AddField(new UnitMessageFieldUShort(Fields.SSN.Name));
            AddField(new UnitMessageFieldULong(Fields.DriveId.Name));
            AddField(new UnitMessageFieldBuffer(Fields.Reserved, null));
            AddField(new TimeStampField(Fields.EventStartTime.Name));
            AddField(new LocationDataField(Fields.StartLocationData.Name));
            AddField(new LocationDataField(Fields.EndLocationData.Name));
            AddField(new LocationDataField(Fields.MaxLocationData.Name));
            // Named explicitly so the TimeStamp property can find it by the same string.
            AddField(new TimeStampField("TimeStamp"));
            // Must run after every field is added. Fields added later would keep their defaults.
            BufferToFields();
        }
        #endregion constructors

        #region properties

        /// <summary>Gets and Sets the TamperingState Attribute of the message</summary>
        public byte TamperingState
        {
            get
            {
                return (byte)this[Fields.TamperingState.Name].GetValue();
            }

            // Every setter re-serialises the whole buffer, so the buffer always matches the
            // fields. Setting several properties rebuilds it once per property.
            set
            {
                ((UnitMessageFieldByte)this[Fields.TamperingState.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>Gets and Sets the UnitSessionSN Attribute of the message</summary>
        public int UnitSessionSN
        {
            get
            {
                return Convert.ToInt32(this[Fields.SSN.Name].GetValue());
            }

            // The cast to ushort truncates silently: 70000 is stored as 4464, and a negative value
            // wraps around.
            set
            {
                ((UnitMessageFieldUShort)this[Fields.SSN.Name]).SetValue((ushort)value);
                FieldsToBuffer();
            }
        }

        /// <summary>Gets and Sets the DriveId Attribute of the message</summary>
        public long DriveId
        {
            get
            {
                return Convert.ToInt64(this[Fields.DriveId.Name].GetValue());
            }

            // A negative value wraps when cast to ulong: -1 is stored as ulong.MaxValue. Reading
            // that back through Convert.ToInt64 then throws OverflowException.
            set
            {
                ((UnitMessageFieldULong)this[Fields.DriveId.Name]).SetValue((ulong)value);
                FieldsToBuffer();
            }
        }

        /// <summary>Gets and Sets the EventStartTime Attribute of the message</summary>
        public DateTime EventStartTime
        {
            get
            {
                return (DateTime)this[Fields.EventStartTime.Name].GetValue();
            }

            set
            {
                ((ITimeStampField)this[Fields.EventStartTime.Name]).SetDate(value);
                FieldsToBuffer();
            }
        }

        /// <summary>Gets and Sets the StartLocation Attribute of the message</summary>
        public ILocation StartLocation
        {
            get
            {
                return (ILocation)this[Fields.StartLocationData.Name].GetValue();
            }

            set
            {
                ((LocationDataField)(this[Fields.StartLocationData.Name])).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>Gets and Sets the EndLocation Attribute of the message</summary>
        public ILocation EndLocation
        {
            get
            {
                return (ILocation)this[Fields.EndLocationData.Name].GetValue();
            }

            set
            {
                ((LocationDataField)(this[Fields.EndLocationData.Name])).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>Gets and Sets the MaxLocation Attribute of the message</summary>
        public ILocation MaxLocation
        {
            get
            {
                return (ILocation)this[Fields.MaxLocationData.Name].GetValue();
            }

            set
            {
                ((LocationDataField)(this[Fields.MaxLocationData.Name])).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>Gets if the message is Valid or not</summary>
        public override bool IsValid
        {
            // The default constructor stores DateTime.MinValue, so a default-built message is
            // invalid until TimeStamp is set.
            get
            {
                return base.IsValid && this.IsValidTimeStamp;
            }
        }

        /// <summary>Gets and Sets the TimeStamp Attribute of the message</summary>
        public DateTime TimeStamp
        {
            get
            {
                return (DateTime)this["TimeStamp"].GetValue();    // do NOT use the constant 'Fields.TimeStamp' the time stamp source is not ALWAYS here
            }

            set
            {
                ((ITimeStampField)this["TimeStamp"]).SetDate(value);    // do NOT use the constant 'Fields.TimeStamp' the time stamp source is not ALWAYS here
                FieldsToBuffer();
            }
        }

        /// <summary>Gets if the TimeStamp is valid</summary>
        public bool IsValidTimeStamp
        {
            // MinValue and MaxValue are treated as "no time". Any other value, however unlikely,
            // counts as valid.
            get { return !DateTime.Equals(DateTime.MinValue, this.TimeStamp) && !DateTime.Equals(DateTime.MaxValue, this.TimeStamp); }
        }
        #endregion

        #region access methodes

        /// <summary>Reads the message from XML</summary>
        /// <param name="reader">XML reader</param>
        /// <remarks>The support for TimeStamp is moved into the object instance</remarks>
        public override void ReadXml(XmlReader reader)
        {
            // read Base data
            base.ReadXml(reader);

            // read~set unit message
            reader.ReadToElement(COMMAND.Name);

            // Attributes are read first while the reader is still on the command element. The
            // later ReadToElement calls move the reader away from it.
            this.TamperingState = byte.Parse(reader.GetAttribute(Fields.TamperingState.Name));
            this.UnitSessionSN = int.Parse(reader.GetAttribute(Fields.SSN.Name));
            this.DriveId = long.Parse(reader.GetAttribute(Fields.DriveId.Name));
            // The reserved attribute is read and its value discarded. The field keeps its buffer
            // content.
            reader.GetAttribute(Fields.Reserved.Name);
            // Parsed with the invariant culture, as WriteXml writes it, so it reads back on any machine.
            this.EventStartTime = DateTime.Parse(reader.GetAttribute(Fields.EventStartTime.Name), CultureInfo.InvariantCulture);
            // Captured now, while its attributes are still readable, and applied only at the end.
            string timeStamp = reader.GetAttribute("TimeStamp");

            // The location elements are expected in start, end, max order, matching WriteXml.
            // ReadToElement moves forward only.
            reader.ReadToElement(Fields.StartLocationData.Name);

            Location startLocation = new Location();
            startLocation.ReadXml(reader);
            this.StartLocation = startLocation;

            reader.ReadToElement(Fields.EndLocationData.Name);

            Location endLocation = new Location();
            endLocation.ReadXml(reader);
            this.EndLocation = endLocation;

            reader.ReadToElement(Fields.MaxLocationData.Name);

            Location maxLocation = new Location();
            maxLocation.ReadXml(reader);
            this.MaxLocation = maxLocation;

            // Assigned last. Each earlier setter rebuilds the buffer, and this leaves the final
            // timestamp in place.
            this.TimeStamp = DateTime.Parse(timeStamp, CultureInfo.InvariantCulture);
        }

        /// <summary>Writes the message to XML</summary>
        /// <param name="writer">XML writer</param>
        /// <remarks>The support for TimeStamp is moved into the object instance</remarks>
        public override void WriteXml(XmlWriter writer)
        {
            // write Base data
            base.WriteXml(writer);

            // write unit message
            writer.WriteStartElement(COMMAND.Name);

            writer.WriteAttributeString(Fields.TamperingState.Name, this.TamperingState.ToString());
            writer.WriteAttributeString(Fields.SSN.Name, this.UnitSessionSN.ToString());
            writer.WriteAttributeString(Fields.DriveId.Name, this.DriveId.ToString());
            // Always written empty. ReadXml ignores this attribute.
            writer.WriteAttributeString(Fields.Reserved.Name, string.Empty);
            // ToString without a format drops milliseconds, so a write then read does not
            // round-trip exactly. For example, 12:00:00.750 comes back as 12:00:00.
            writer.WriteAttributeString(Fields.EventStartTime.Name, this.EventStartTime.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString("TimeStamp", this.TimeStamp.ToString(CultureInfo.InvariantCulture));

            // Child elements go after all attributes. XmlWriter accepts attributes only before
            // content is written.
            writer.WriteStartElement(Fields.StartLocationData.Name);
            ((IXmlSerializable)this.StartLocation).WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteStartElement(Fields.EndLocationData.Name);
            ((IXmlSerializable)this.EndLocation).WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteStartElement(Fields.MaxLocationData.Name);
            ((IXmlSerializable)this.MaxLocation).WriteXml(writer);
            writer.WriteEndElement();

            // Closes the command element opened above.
            writer.WriteEndElement();
        }
        #endregion access methodes
    }
}
