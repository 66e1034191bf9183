/*
 * Holds a unit-to-host alert-zone status message, with a session number, a system-active byte, a
 * system status bitmap byte and location data, kept both as typed fields and as a byte buffer.
 * Constructors either encode supplied values into the buffer or decode a received buffer into the
 * fields. Every private setter changes one field and then rebuilds the full buffer, so the two
 * forms stay the same. XML reading assigns through those setters and XML writing reads through the
 * getters, using one element per command with the location nested inside.
 */
using System;
using System.Xml.Serialization;
using System.Xml;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.v5.Message;
using SOLRINEX.Framework.Protocol.Base.Message;
using SOLRINEX.Framework.Protocol.Base.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H
{
    public class U2HAlertZoneStatusMessage : BaseU2HMessage, IU2HAlertZoneStatusMessage
    {
        #region Class Variables & Constants

        /// <summary>
        /// Static and writable. It is used as the command given to the base class and as the source
        /// of the XML element name.
        /// </summary>
        protected static IBaseUnitCommand COMMAND = U2HMessages.Messages.AlertZoneStatus.Command;
        /// <summary>
        /// Buffer length for messages built from values: one more than the sizes of the four fields
        /// below.
        /// </summary>
        protected static readonly int MESSAGE_SIZE = 1 +
                                                     Fields.SSN.Size +
                                                     Fields.SystemActive.Size +
                                                     Fields.SystemStatusBitmap.Size +
                                                     Fields.LocationData.Size;
        protected virtual string CommandName { get { return COMMAND.Name; } }

        #endregion
        
        #region Constructors
        /// <summary>
        /// Encodes zero for every numeric value and a null location.
        /// </summary>
        public U2HAlertZoneStatusMessage() :
            this(0, 0, 0, 0, null)
        {
        }

        public U2HAlertZoneStatusMessage(uint uiUnitId, ushort unitSessionNumber, byte systemActive, byte systemStatusBitmap, ILocation location) :
            this(COMMAND, (short)MESSAGE_SIZE, uiUnitId, unitSessionNumber, systemActive, systemStatusBitmap, location, true) 
        {
        }

        public U2HAlertZoneStatusMessage(byte[] msgBuffer) :
            this(COMMAND, msgBuffer, true)
        {
        }

        /// <summary>
        /// The base constructor is told the message is not complete, and the fields are encoded
        /// here, after all of them are added, when isComplete is true.
        /// </summary>
        internal U2HAlertZoneStatusMessage(IBaseUnitCommand cmd, short messageSize, uint uiUnitId, ushort unitSessionNumber, byte systemActive, byte systemStatusBitmap, ILocation location, bool isComplete)
            : base(cmd, messageSize, uiUnitId, false)
        {

            // Same field order as the decoding constructor below, so encoding and decoding line up
            // field for field.
            AddField(new UnitMessageFieldUShort(Fields.SSN.Name, unitSessionNumber));
            AddField(new UnitMessageFieldByte(Fields.SystemActive.Name, systemActive));
            AddField(new UnitMessageFieldByte(Fields.SystemStatusBitmap.Name, systemStatusBitmap));
            AddField(new LocationDataField(Fields.LocationData.Name, location));

            if (isComplete)
                FieldsToBuffer();
        }

        internal U2HAlertZoneStatusMessage(IBaseUnitCommand cmd, byte[] msgBuffer, bool isComplete)
            : base(cmd, msgBuffer, false)
        {

            AddField(new UnitMessageFieldUShort(Fields.SSN.Name));
            AddField(new UnitMessageFieldByte(Fields.SystemActive.Name));
            AddField(new UnitMessageFieldByte(Fields.SystemStatusBitmap.Name));
            AddField(new LocationDataField(Fields.LocationData.Name));

            if (isComplete)
                BufferToFields();
        }

        #endregion

        #region Properties
        /// <summary>
        /// Session serial number of the unit
        /// </summary>
        public int UnitSessionSN
        {
            get { return Convert.ToInt32(this[Fields.SSN.Name].GetValue()); }
            // The int value is narrowed to ushort without a check, so 70000 is stored as 4464.
            private set { ((UnitMessageFieldUShort)this[Fields.SSN.Name]).SetValue((ushort)value); FieldsToBuffer(); }
        }

        public byte SystemActive
        {
            get { return Convert.ToByte(this[Fields.SystemActive.Name].GetValue()); }
            // The byte-to-byte cast has no effect on the value. The byte range (0 to 255) is
            // already enforced by the property type.
            private set { ((UnitMessageFieldByte)this[Fields.SystemActive.Name]).SetValue((byte)value); FieldsToBuffer(); }
        }

        public byte SystemStatusBitmap
        {
            get { return Convert.ToByte(this[Fields.SystemStatusBitmap.Name].GetValue()); }
            private set { ((UnitMessageFieldByte)this[Fields.SystemStatusBitmap.Name]).SetValue((byte)value); FieldsToBuffer(); }
        }

        public ILocation Location
        {
            get { return (ILocation)this[Fields.LocationData.Name].GetValue(); }
            private set { ((LocationDataField)this[Fields.LocationData.Name]).SetValue(value); FieldsToBuffer(); }
        }

        public DateTime TimeStamp 
        { 
            get { return Location.Timestamp; }
            // The location is a decoded copy, so it is changed and written back to rebuild the buffer.
            set { var location = Location; location.Timestamp = value; Location = location; }
        }

        public bool IsValidTimeStamp { get { return Location.IsValidTimestamp;  } }

        /// <summary>
        /// The message counts as valid only when the base checks pass and the location timestamp is
        /// valid.
        /// </summary>
        public override bool IsValid { get { return base.IsValid && IsValidTimeStamp; } }

        #endregion

        #region BaseUnitMessage

        public override void ReadXml(XmlReader reader)
        {
            // The reading order is the base part, the command element and its attributes, then the
            // location element, matching what WriteXml writes.
            base.ReadXml(reader);

            reader.ReadToElement(CommandName);
            ReadXmlAttributes(reader);
            reader.ReadToElement(Fields.LocationData.Name);
            // A new location is read from XML and assigned through the setter, which re-encodes
            // the buffer.
            Location loc = new Location();
            ((IXmlSerializable)loc).ReadXml(reader);
            Location = loc;

        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);

            writer.WriteStartElement(CommandName);

            // Attributes must come before the child location element, because XmlWriter accepts
            // attributes only before element content.
            WriteXmlAttributes(writer);

            writer.WriteStartElement(Fields.LocationData.Name);
            ((IXmlSerializable)Location).WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteEndElement();
        }

        protected virtual void ReadXmlAttributes(XmlReader reader)
        {
            // Each value is read from the element the reader is on, and each assignment rebuilds
            // the buffer. A missing attribute makes Parse throw. The byte fields throw
            // OverflowException for "256", while the session number wraps in its setter instead.
            UnitSessionSN = int.Parse(reader.GetAttribute(Fields.SSN.Name));
            SystemActive = byte.Parse(reader.GetAttribute(Fields.SystemActive.Name));
            SystemStatusBitmap = byte.Parse(reader.GetAttribute(Fields.SystemStatusBitmap.Name));
        }

        protected virtual void WriteXmlAttributes(XmlWriter writer)
        {
            writer.WriteAttributeString(Fields.SSN.Name, UnitSessionSN.ToString());
            writer.WriteAttributeString(Fields.SystemActive.Name, SystemActive.ToString());
            writer.WriteAttributeString(Fields.SystemStatusBitmap.Name, SystemStatusBitmap.ToString());
        }

        #endregion
    }
}
