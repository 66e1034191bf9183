/*
 * Models a unit-to-host zone alert as an ordered set of named binary fields behind a fixed-size
 * byte buffer, and maps it to and from XML. One constructor builds the fields from values and
 * serializes them with FieldsToBuffer. The other registers empty fields in the same order and
 * fills them from received bytes with BufferToFields, so the AddField sequence is the layout both
 * directions share. Every private setter writes its field and then rebuilds the buffer, so bytes
 * and fields stay in step. Heading and radius travel as single scaled bytes, and XML carries the
 * scalar values as attributes of a command element with the location as a child element.
 */
using System;
using System.Xml;

using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.H2U;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v5.Message;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H
{
    /// <summary>
    /// U2H Alert Zone Alert Ex Message.
    /// </summary>
    public class U2HAlertZoneAlertExMessage : BaseU2HMessage, IU2HAlertZoneAlertExMessage
    {
        /// <summary>
        /// Alert Zone Alert Ex Command.
        /// </summary>
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.AlertZoneAlertEx.Command;

        /// <summary>
        /// Alert Zone Alert Ex Message Size.
        /// </summary>
        protected static readonly int MESSAGE_SIZE = 1 + // Message id
                                                     Fields.SSN.Size + // Unit session
                                                     Fields.LandmarkId.Size + // Zone Id
                                                     Fields.AlertGroup.Size + // Alert group
                                                     Fields.LandmarkHeading.Size + // Zone heading
                                                     Fields.LandmarkRadius.Size + // Zone radius
                                                     Fields.Distance.Size + // Distance to center
                                                     Fields.LocationData.Size; // Location

        /// <summary>
        /// Heading is stored as one byte holding half the value, so the getter multiplies by 2 and
        /// the setter divides by 2. For example, 359 is stored as 179 and reads back as 358, and
        /// 600 becomes 300, wraps to 44 in the byte cast and reads back as 88.
        /// </summary>
        private const byte HEADING_MULTIPLIER = 2;
        /// <summary>
        /// Radius is stored as one byte in units of 10, so 1234 is sent as 123 and reads back as
        /// 1230. The largest value that survives is 2550; 3000 gives 300, wraps to 44 and reads
        /// back as 440.
        /// </summary>
        private const byte RADIUS_MULTIPLIER = 10;

        /// <summary>
        /// Command name
        /// </summary>
        protected String CommandName { get { return COMMAND.Name; } }

        /// <summary>
        /// Unit's session number.
        /// </summary>
        public Int32 UnitSessionSN
        {
            // The stored field is an unsigned 16-bit value, widened to Int32.
            get { return Convert.ToInt32(this[Fields.SSN.Name].GetValue()); }
            // The cast keeps only the low 16 bits, so 70000 is stored as 4464 and -1 as 65535.
            private set
            {
                ((UnitMessageFieldUShort)this[Fields.SSN.Name]).SetValue((UInt16)value);
                // Rewrites the whole byte buffer from all fields so the raw bytes reflect the new
                // value; each other setter repeats this step for the same reason.
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Zone Id.
        /// </summary>
        public UInt16 ZoneId
        {
            get { return Convert.ToUInt16(this[Fields.LandmarkId.Name].GetValue()); }
            private set
            {
                ((UnitMessageFieldUShort)this[Fields.LandmarkId.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Alert group.
        /// </summary>
        public Byte AlertGroup
        {
            get { return Convert.ToByte(this[Fields.AlertGroup.Name].GetValue()); }
            private set
            {
                ((UnitMessageFieldByte)this[Fields.AlertGroup.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Zone heading.
        /// </summary>
        public UInt16 ZoneHeading
        {
            // The stored byte is widened before multiplying, so its range 0..255 maps to 0..510
            // and fits the UInt16 result.
            get { return (UInt16)(Convert.ToUInt16(this[Fields.LandmarkHeading.Name].GetValue()) * HEADING_MULTIPLIER); }
            private set
            {
                ((UnitMessageFieldByte)this[Fields.LandmarkHeading.Name]).SetValue((Byte)(value / HEADING_MULTIPLIER));
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Zone radius.
        /// </summary>
        public UInt16 ZoneRadius
        {
            get { return (UInt16)(Convert.ToUInt16(this[Fields.LandmarkRadius.Name].GetValue()) * RADIUS_MULTIPLIER); }
            private set
            {
                ((UnitMessageFieldByte)this[Fields.LandmarkRadius.Name]).SetValue((Byte)(value / RADIUS_MULTIPLIER));
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Distance to center.
        /// </summary>
        public UInt16 DistanceToCenter
        {
            get { return Convert.ToUInt16(this[Fields.DistanceToCenter.Name].GetValue()); }
            private set
            {
                ((UnitMessageFieldUShort)this[Fields.DistanceToCenter.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Location.
        /// </summary>
        public ILocation Location
        {
            // TimeStamp and IsValidTimeStamp access members of this object directly, with no null
            // check of their own.
            get { return (ILocation)this[Fields.LocationData.Name].GetValue(); }
            private set
            {
                ((LocationDataField)this[Fields.LocationData.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Time stamp.
        /// </summary>
        public DateTime TimeStamp
        {
            get { return this.Location.Timestamp; }
            // The timestamp lives inside the location, so the setter fetches it, changes it and
            // assigns it back through the Location setter; only that assignment stores it in the
            // field and rebuilds the buffer.
            set { var location = this.Location; location.Timestamp = value; this.Location = location; }
        }

        /// <summary>
        /// Checks if Timestamp is valid.
        /// </summary>
        public Boolean IsValidTimeStamp { get { return Location.IsValidTimestamp; } }

        /// <summary>
        /// Is valid.
        /// </summary>
        public override Boolean IsValid { get { return base.IsValid && IsValidTimeStamp; } }

        /// <summary>
        /// .Ctor.
        /// </summary>
        public U2HAlertZoneAlertExMessage()
            : this(0, 0, 0, 0, 0, 0, 0, null)
        {
        }

        /// <summary>
        /// .Ctor.
        /// </summary>
        /// <param name="uiUnitId">Unit id.</param>
        /// <param name="unitSessionNumber">Unit's session number is the message.</param>
        /// <param name="zoneId">Zone id.</param>
        /// <param name="alertGroup">Alert group.</param>
        /// <param name="zoneHeading">Zone heading.</param>
        /// <param name="zoneRadius">Zone radius.</param>
        /// <param name="distanceToCenter">Distance to center.</param>
        /// <param name="location">Location.</param>
        public U2HAlertZoneAlertExMessage(UInt32 uiUnitId,
                                          UInt16 unitSessionNumber,
                                          UInt16 zoneId,
                                          Byte alertGroup,
                                          UInt16 zoneHeading,
                                          UInt16 zoneRadius,
                                          UInt16 distanceToCenter,
                                          ILocation location)
            : base(COMMAND, (Int16)MESSAGE_SIZE, uiUnitId, false)
        {
            // This order fixes the byte layout and must match the buffer constructor. Heading and
            // radius are scaled down here, so callers pass the same unscaled values the properties
            // return; for example, a zoneHeading of 90 is stored as 45.
            AddField(new UnitMessageFieldUShort(Fields.SSN.Name, unitSessionNumber));
            AddField(new UnitMessageFieldUShort(Fields.LandmarkId.Name, zoneId));
            AddField(new UnitMessageFieldByte(Fields.AlertGroup.Name, alertGroup));
            AddField(new UnitMessageFieldByte(Fields.LandmarkHeading.Name, (Byte)(zoneHeading / HEADING_MULTIPLIER)));
            AddField(new UnitMessageFieldByte(Fields.LandmarkRadius.Name, (Byte)(zoneRadius / RADIUS_MULTIPLIER)));
            AddField(new UnitMessageFieldUShort(Fields.DistanceToCenter.Name, distanceToCenter));
            AddField(new LocationDataField(Fields.LocationData.Name, location));

            // Serializes all fields once so a new message starts with a buffer that matches its
            // arguments.
            FieldsToBuffer();
        }

        /// <summary>
        /// .Ctor.
        /// </summary>
        /// <param name="msgBuffer">Message buffer.</param>
        public U2HAlertZoneAlertExMessage(Byte[] msgBuffer)
            : base(COMMAND, msgBuffer, false)
        {
            //From buffer of bytes
            //Message fields description as follows

            AddField(new UnitMessageFieldUShort(Fields.SSN.Name));
            // Fields start without values and must be added in the same order as in the value
            // constructor, so both constructors describe the same byte layout.
            AddField(new UnitMessageFieldUShort(Fields.LandmarkId.Name));
            AddField(new UnitMessageFieldByte(Fields.AlertGroup.Name));
            AddField(new UnitMessageFieldByte(Fields.LandmarkHeading.Name));
            AddField(new UnitMessageFieldByte(Fields.LandmarkRadius.Name));
            AddField(new UnitMessageFieldUShort(Fields.DistanceToCenter.Name));
            AddField(new LocationDataField(Fields.LocationData.Name));

            // Decodes the received bytes into the fields registered above; the properties return
            // the message's values only after this call.
            BufferToFields();
        }

        /// <summary>
        /// Read xml.
        /// </summary>
        /// <param name="reader">Xml reader.</param>
        public override void ReadXml(XmlReader reader)
        {
            // The base part is read first, and ReadToElement is then called with the command name,
            // whose element carries this message's attributes.
            base.ReadXml(reader);

            reader.ReadToElement(CommandName);

            // Attributes are read before moving to the location child, because
            // XmlReader.GetAttribute only sees the current node's attributes.
            ReadXmlAttributes(reader);

            reader.ReadToElement(Fields.LocationData.Name);

            // A fresh Location is filled from the child element and assigned through the setter,
            // which stores it and rebuilds the buffer.
            Location location = new Location();

            location.ReadXml(reader);

            Location = location;
        }

        /// <summary>
        /// Write xml.
        /// </summary>
        /// <param name="writer">Xml writer.</param>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);

            writer.WriteStartElement(CommandName);

            // XmlWriter only accepts attributes directly after WriteStartElement, so they must be
            // written before the location child.
            WriteXmlAttributes(writer);

            writer.WriteStartElement(Fields.LocationData.Name);

            Location.WriteXml(writer);

            // This closes the location element; the next call closes the command element.
            writer.WriteEndElement();

            writer.WriteEndElement();
        }

        /// <summary>
        /// Reads xml attributes from message element.
        /// </summary>
        /// <param name="reader">XmlReader reader.</param>
        protected virtual void ReadXmlAttributes(XmlReader reader)
        {
            // Each value goes through its property setter, so the buffer is rebuilt after every
            // line. A missing attribute makes GetAttribute return null and Parse throw, and any
            // fields assigned before that point stay changed.
            UnitSessionSN = Int32.Parse(reader.GetAttribute(Fields.SSN.Name));
            ZoneId = UInt16.Parse(reader.GetAttribute(Fields.LandmarkId.Name));
            AlertGroup = Byte.Parse(reader.GetAttribute(Fields.AlertGroup.Name));
            // The XML holds the unscaled heading that WriteXmlAttributes produced, so reading 358
            // stores 179 again and a round trip is stable.
            ZoneHeading = UInt16.Parse(reader.GetAttribute(Fields.LandmarkHeading.Name));
            ZoneRadius = UInt16.Parse(reader.GetAttribute(Fields.LandmarkRadius.Name));
            DistanceToCenter = UInt16.Parse(reader.GetAttribute(Fields.DistanceToCenter.Name));
        }

        /// <summary>
        /// Writes xml attributes for message element.
        /// </summary>
        /// <param name="writer">XmlWriter writer.</param>
        protected virtual void WriteXmlAttributes(XmlWriter writer)
        {
            writer.WriteAttributeString(Fields.SSN.Name, UnitSessionSN.ToString());
            writer.WriteAttributeString(Fields.LandmarkId.Name, ZoneId.ToString());
            writer.WriteAttributeString(Fields.AlertGroup.Name, AlertGroup.ToString());
            // The getter's value is already multiplied back, so the XML shows 358 rather than the
            // stored byte 179.
            writer.WriteAttributeString(Fields.LandmarkHeading.Name, ZoneHeading.ToString());
            writer.WriteAttributeString(Fields.LandmarkRadius.Name, ZoneRadius.ToString());
            writer.WriteAttributeString(Fields.DistanceToCenter.Name, DistanceToCenter.ToString());
        }
    }
}
