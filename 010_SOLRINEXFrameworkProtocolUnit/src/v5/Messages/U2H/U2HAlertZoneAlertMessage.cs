/*
 * Holds a unit-to-host alert-zone alert message as a list of typed fields backed by a byte buffer,
 * and converts it to and from XML. A message is built either from supplied values, which are
 * encoded with FieldsToBuffer, or from a received buffer, which is decoded into the fields with
 * BufferToFields. Every private setter writes its field and then rebuilds the whole buffer, so the
 * fields and the buffer stay in step after each change. XML reading goes through those setters and
 * XML writing goes through the getters, so the two paths use the same element and attribute
 * layout.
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
    public class U2HAlertZoneAlertMessage : BaseU2HMessage, IU2HAlertZoneAlertMessage
    {
        #region Class Variables & Constants

        /// <summary>
        /// Shared by every instance and not readonly. It supplies the command passed to the base
        /// class and, through CommandName, the XML element name.
        /// </summary>
        protected static IBaseUnitCommand COMMAND = U2HMessages.Messages.AlertZoneAlert.Command;
        /// <summary>
        /// Buffer length used when building from values: one more than the summed sizes of the four
        /// fields added in the constructors.
        /// </summary>
        protected static readonly int MESSAGE_SIZE = 1 +
                                                     Fields.SSN.Size +
                                                     Fields.LandmarkId.Size +
                                                     Fields.AlertGroup.Size +
                                                     Fields.LocationData.Size;
        protected virtual string CommandName { get { return COMMAND.Name; } }

        #endregion
        
        #region Constructors
        /// <summary>
        /// Sets unit id, session number, zone and alert group to zero and the location to null, and
        /// still encodes the fields into the buffer.
        /// </summary>
        public U2HAlertZoneAlertMessage() :
            this(0, 0, 0, 0, null)
        {
        }

        public U2HAlertZoneAlertMessage(uint uiUnitId, ushort unitSessionNumber, ushort zoneId, byte alertGroup, ILocation location) :
            this(COMMAND, (short)MESSAGE_SIZE, uiUnitId, unitSessionNumber, zoneId, alertGroup, location, true) 
        {
        }

        public U2HAlertZoneAlertMessage(byte[] msgBuffer) :
            this(COMMAND, msgBuffer, true)
        {
        }

        /// <summary>
        /// The base is given false, and encoding happens here only after all four fields exist and
        /// isComplete is true. Passing false leaves the buffer unencoded for the caller to finish.
        /// </summary>
        internal U2HAlertZoneAlertMessage(IBaseUnitCommand cmd, short messageSize, uint uiUnitId, ushort unitSessionNumber, ushort zoneId, byte alertGroup, ILocation location, bool isComplete)
            : base(cmd, messageSize, uiUnitId, false)
        {

            // The fields are added in the same order as in the decoding constructor below, so a
            // buffer built by one is read back field for field by the other.
            AddField(new UnitMessageFieldUShort(Fields.SSN.Name, unitSessionNumber));
            AddField(new UnitMessageFieldUShort(Fields.LandmarkId.Name, zoneId));
            AddField(new UnitMessageFieldByte(Fields.AlertGroup.Name, alertGroup));
            AddField(new LocationDataField(Fields.LocationData.Name, location));

            if (isComplete)
                FieldsToBuffer();
        }

        internal U2HAlertZoneAlertMessage(IBaseUnitCommand cmd, byte[] msgBuffer, bool isComplete)
            : base(cmd, msgBuffer, false)
        {

            AddField(new UnitMessageFieldUShort(Fields.SSN.Name));
            AddField(new UnitMessageFieldUShort(Fields.LandmarkId.Name));
            AddField(new UnitMessageFieldByte(Fields.AlertGroup.Name));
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
            // The setter takes an int but stores a ushort. The cast wraps without error, so 70000
            // is stored and read back as 4464 (70000 - 65536).
            private set { ((UnitMessageFieldUShort)this[Fields.SSN.Name]).SetValue((ushort)value); FieldsToBuffer(); }
        }

        public ushort ZoneId
        {
            get { return Convert.ToUInt16(this[Fields.LandmarkId.Name].GetValue()); }
            private set { ((UnitMessageFieldUShort)this[Fields.LandmarkId.Name]).SetValue(value); FieldsToBuffer(); }
        }

        public byte AlertGroup
        {
            get { return Convert.ToByte(this[Fields.AlertGroup.Name].GetValue()); }
            private set { ((UnitMessageFieldByte)this[Fields.AlertGroup.Name]).SetValue((byte)value); FieldsToBuffer(); }
        }

        public ILocation Location
        {
            get { return (ILocation)this[Fields.LocationData.Name].GetValue(); }
            private set { ((LocationDataField)this[Fields.LocationData.Name]).SetValue(value); FieldsToBuffer(); }
        }

        public DateTime TimeStamp 
        { 
            get { return Location.Timestamp; }
            // The location is a decoded copy, so it is changed and written back, which rebuilds
            // the buffer.
            set { var location = Location; location.Timestamp = value; Location = location; }
        }

        public bool IsValidTimeStamp { get { return Location.IsValidTimestamp;  } }

        /// <summary>
        /// A message that passes the base checks is still invalid when its location timestamp is
        /// not valid.
        /// </summary>
        public override bool IsValid { get { return base.IsValid && IsValidTimeStamp; } }

        #endregion

        #region BaseUnitMessage

        public override void ReadXml(XmlReader reader)
        {
            // The base part is read first, then the command element and its attributes, then the
            // nested location, in the same order that WriteXml writes them.
            base.ReadXml(reader);

            reader.ReadToElement(CommandName);
            ReadXmlAttributes(reader);
            reader.ReadToElement(Fields.LocationData.Name);
            // A new location is read from XML and then assigned through the setter, so the buffer
            // is rebuilt with it.
            Location loc = new Location();
            ((IXmlSerializable)loc).ReadXml(reader);
            Location = loc;

        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);

            writer.WriteStartElement(CommandName);

            // Attributes go before the child location element because XmlWriter accepts attributes
            // only before element content.
            WriteXmlAttributes(writer);

            writer.WriteStartElement(Fields.LocationData.Name);
            ((IXmlSerializable)Location).WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteEndElement();
        }

        protected virtual void ReadXmlAttributes(XmlReader reader)
        {
            // GetAttribute reads from the element the reader is on. A missing attribute makes
            // Parse throw, and each assignment rebuilds the buffer. The session number goes
            // through int.Parse, so "70000" wraps in the setter, while ZoneId throws
            // OverflowException for the same text.
            UnitSessionSN = int.Parse(reader.GetAttribute(Fields.SSN.Name));
            ZoneId = ushort.Parse(reader.GetAttribute(Fields.LandmarkId.Name));
            AlertGroup = byte.Parse(reader.GetAttribute(Fields.AlertGroup.Name));
        }

        protected virtual void WriteXmlAttributes(XmlWriter writer)
        {
            writer.WriteAttributeString(Fields.SSN.Name, UnitSessionSN.ToString());
            writer.WriteAttributeString(Fields.LandmarkId.Name, ZoneId.ToString());
            writer.WriteAttributeString(Fields.AlertGroup.Name, AlertGroup.ToString());
        }

        #endregion
    }
}
