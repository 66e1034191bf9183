/*
 * Models the V2 unit-to-host zone alert, laid out like the Ex message but with an unsigned 16-bit
 * DB version field between alert group and heading. Fields are registered with AddField in wire
 * order. The value constructor then serializes them with FieldsToBuffer, and the byte constructor
 * decodes them with BufferToFields, so both must keep the same sequence. Each private setter
 * stores its field and rebuilds the whole buffer. Heading and radius are scaled into single bytes.
 * XML maps the scalar values, DB version included, to attributes of a command element and the
 * location to a child element.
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
    /// U2H Alert Zone Alert Ex V2 Message.
    /// </summary>
    public class U2HAlertZoneAlertExV2Message : BaseU2HMessage, IU2HAlertZoneAlertExV2Message
    {
        /// <summary>
        /// Alert Zone Alert Ex V2 Command.
        /// </summary>
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.AlertZoneAlertExV2.Command;

        /// <summary>
        /// Alert Zone Alert Ex V2 Message Size.
        /// </summary>
        protected static readonly int MESSAGE_SIZE = 1 + // Message id
                                                     Fields.SSN.Size + // Unit session
                                                     Fields.LandmarkId.Size + // Zone Id
                                                     Fields.AlertGroup.Size + // Alert group
                                                     Fields.DBVersion.Size + // Db Version
                                                     Fields.LandmarkHeading.Size + // Zone heading
                                                     Fields.LandmarkRadius.Size + // Zone radius
                                                     Fields.Distance.Size + // Distance to center
                                                     Fields.LocationData.Size; // Location

        /// <summary>
        /// Heading is halved into one byte on write and doubled on read, so 359 becomes 179 and
        /// reads back as 358. Values above 511 wrap in the byte cast: 520 gives 260, stored as 4,
        /// read back as 8.
        /// </summary>
        private const byte HEADING_MULTIPLIER = 2;
        /// <summary>
        /// Radius is stored in tens within one byte, so 455 is sent as 45 and reads back as 450.
        /// Anything over 2559 wraps: 2600 gives 260, stored as 4, read back as 40.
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
            // Values outside 0..65535 keep only their low 16 bits, so 65536 is stored as 0.
            private set
            {
                ((UnitMessageFieldUShort)this[Fields.SSN.Name]).SetValue((UInt16)value);
                // Rebuilds the full byte buffer from every field so it matches the value just set;
                // each setter below does the same.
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
        /// DB version.
        /// </summary>
        public UInt16 DBVersion
        {
            // The DB version is stored unscaled, unlike heading and radius.
            get { return Convert.ToUInt16(this[Fields.DBVersion.Name].GetValue()); }
            // The only caller in this class is ReadXmlAttributes, so outside code cannot change
            // the DB version after construction.
            private set
            {
                ((UnitMessageFieldUShort)this[Fields.DBVersion.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Zone heading.
        /// </summary>
        public UInt16 ZoneHeading
        {
            // The byte is widened before doubling, so the largest stored value 255 reads as 510
            // without overflow.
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
            // TimeStamp and IsValidTimeStamp use this object's members without checking for null.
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
            // Writing the timestamp reassigns the whole location through the Location setter; that
            // is what stores it and rebuilds the buffer, which changing the fetched object alone
            // would not do.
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
        public U2HAlertZoneAlertExV2Message()
            : this(0, 0, 0, 0, 0, 0, 0, 0, null)
        {
        }

        /// <summary>
        /// .Ctor.
        /// </summary>
        /// <param name="uiUnitId">Unit id.</param>
        /// <param name="unitSessionNumber">Unit's session number is the message.</param>
        /// <param name="zoneId">Zone id.</param>
        /// <param name="alertGroup">Alert group.</param>
        /// <param name="dbVersion">DB version.</param>
        /// <param name="zoneHeading">Zone heading.</param>
        /// <param name="zoneRadius">Zone radius.</param>
        /// <param name="distanceToCenter">Distance to center.</param>
        /// <param name="location">Location.</param>
        public U2HAlertZoneAlertExV2Message(UInt32 uiUnitId,
                                          UInt16 unitSessionNumber,
                                          UInt16 zoneId,
                                          Byte alertGroup,
                                          UInt16 dbVersion,
                                          UInt16 zoneHeading,
                                          UInt16 zoneRadius,
                                          UInt16 distanceToCenter,
                                          ILocation location)
            : base(COMMAND, (Int16)MESSAGE_SIZE, uiUnitId, false)
        {
            // This order defines the V2 layout and must stay identical in the byte constructor;
            // reordering either side shifts every later field.
            AddField(new UnitMessageFieldUShort(Fields.SSN.Name, unitSessionNumber));
            AddField(new UnitMessageFieldUShort(Fields.LandmarkId.Name, zoneId));
            AddField(new UnitMessageFieldByte(Fields.AlertGroup.Name, alertGroup));
            // The DB version occupies the slot right after the alert group, pushing heading,
            // radius, distance and location later than in the Ex message.
            AddField(new UnitMessageFieldUShort(Fields.DBVersion.Name, dbVersion));
            // Dividing drops any remainder, so a zoneHeading of 91 is stored as 45 and reads back
            // as 90.
            AddField(new UnitMessageFieldByte(Fields.LandmarkHeading.Name, (Byte)(zoneHeading / HEADING_MULTIPLIER)));
            AddField(new UnitMessageFieldByte(Fields.LandmarkRadius.Name, (Byte)(zoneRadius / RADIUS_MULTIPLIER)));
            AddField(new UnitMessageFieldUShort(Fields.DistanceToCenter.Name, distanceToCenter));
            AddField(new LocationDataField(Fields.LocationData.Name, location));

            // Serializes all fields once so the new message starts with a buffer that matches its
            // arguments.
            FieldsToBuffer();
        }

        /// <summary>
        /// .Ctor.
        /// </summary>
        /// <param name="msgBuffer">Message buffer.</param>
        public U2HAlertZoneAlertExV2Message(Byte[] msgBuffer)
            : base(COMMAND, msgBuffer, false)
        {
            //From buffer of bytes
            //Message fields description as follows

            AddField(new UnitMessageFieldUShort(Fields.SSN.Name));
            // Empty fields are registered in exactly the value constructor's order, so
            // BufferToFields reads the same layout FieldsToBuffer writes.
            AddField(new UnitMessageFieldUShort(Fields.LandmarkId.Name));
            AddField(new UnitMessageFieldByte(Fields.AlertGroup.Name));
            // The DB version must be registered here too; leaving it out would misalign every
            // later field against the V2 bytes.
            AddField(new UnitMessageFieldUShort(Fields.DBVersion.Name));
            AddField(new UnitMessageFieldByte(Fields.LandmarkHeading.Name));
            AddField(new UnitMessageFieldByte(Fields.LandmarkRadius.Name));
            AddField(new UnitMessageFieldUShort(Fields.DistanceToCenter.Name));
            AddField(new LocationDataField(Fields.LocationData.Name));

            // Decodes the received bytes into the fields above; the properties return the
            // message's values only after this call.
            BufferToFields();
        }

        /// <summary>
        /// Read xml.
        /// </summary>
        /// <param name="reader">Xml reader.</param>
        public override void ReadXml(XmlReader reader)
        {
            // The base content is read first, and ReadToElement is then called with the command
            // name, whose element holds the scalar attributes.
            base.ReadXml(reader);

            reader.ReadToElement(CommandName);

            // Attributes are read while the reader is on the command element, before moving to the
            // location child, because GetAttribute reads only the current node.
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

            // Attributes have to follow WriteStartElement before any child content, so they come
            // before the location element.
            WriteXmlAttributes(writer);

            writer.WriteStartElement(Fields.LocationData.Name);

            Location.WriteXml(writer);

            // This closes the location element, and the next call closes the command element.
            writer.WriteEndElement();

            writer.WriteEndElement();
        }

        /// <summary>
        /// Reads xml attributes from message element.
        /// </summary>
        /// <param name="reader">XmlReader reader.</param>
        protected virtual void ReadXmlAttributes(XmlReader reader)
        {
            // Each assignment runs a setter that rebuilds the buffer. A missing attribute yields
            // null from GetAttribute and Parse throws, leaving any earlier fields already updated.
            UnitSessionSN = Int32.Parse(reader.GetAttribute(Fields.SSN.Name));
            ZoneId = UInt16.Parse(reader.GetAttribute(Fields.LandmarkId.Name));
            AlertGroup = Byte.Parse(reader.GetAttribute(Fields.AlertGroup.Name));
            // The DB version is parsed as UInt16, so text outside 0..65535 throws rather than
            // wrapping.
            DBVersion = UInt16.Parse(reader.GetAttribute(Fields.DBVersion.Name));
            // The XML carries the unscaled heading written by WriteXmlAttributes, so a value read
            // back here is halved again into the same byte.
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
            // The DB version is written unchanged, while heading and radius below are written as
            // their rescaled getter values, for example 450 instead of the stored byte 45.
            writer.WriteAttributeString(Fields.DBVersion.Name, DBVersion.ToString());
            writer.WriteAttributeString(Fields.LandmarkHeading.Name, ZoneHeading.ToString());
            writer.WriteAttributeString(Fields.LandmarkRadius.Name, ZoneRadius.ToString());
            writer.WriteAttributeString(Fields.DistanceToCenter.Name, DistanceToCenter.ToString());
        }
    }
}
