/*
 * Holds the second form of the unit-to-host alert-zone alert message, which adds a DBVersion field
 * between the alert group and the location data. The message is a list of typed fields backed by a
 * byte buffer. Values given to the constructor are encoded into the buffer, and a received buffer
 * is decoded into the fields. Every private setter updates one field and then rebuilds the buffer.
 * ReadXml fills the fields through those setters and WriteXml reads them through the getters, so a
 * message written to XML can be read back into the same values.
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
    public class U2HAlertZoneAlertV2Message : BaseU2HMessage, IU2HAlertZoneAlertV2Message
    {
        #region Class Variables & Constants

        /// <summary>
        /// Static and not readonly. It gives the base class its command and gives CommandName the
        /// XML element name.
        /// </summary>
        protected static IBaseUnitCommand COMMAND = U2HMessages.Messages.AlertZoneAlertV2.Command;
        /// <summary>
        /// Size used for messages built from values: one more than the sizes of the five fields
        /// added below, DBVersion included.
        /// </summary>
        protected static readonly int MESSAGE_SIZE = 1 +
                                                     Fields.SSN.Size +
                                                     Fields.LandmarkId.Size +
                                                     Fields.AlertGroup.Size +
                                                     Fields.DBVersion.Size +
                                                     Fields.LocationData.Size;
        protected virtual string CommandName { get { return COMMAND.Name; } }

        #endregion
        
        #region Constructors
        /// <summary>
        /// All numeric values are zero and the location is null, and the fields are still encoded
        /// into the buffer.
        /// </summary>
        public U2HAlertZoneAlertV2Message() :
            this(0, 0, 0, 0, 0, null)
        {
        }

        public U2HAlertZoneAlertV2Message(uint uiUnitId, ushort unitSessionNumber, ushort zoneId, byte alertGroup, ushort dbVersion, ILocation location) :
            this(COMMAND, (short)MESSAGE_SIZE, uiUnitId, unitSessionNumber, zoneId, alertGroup, dbVersion, location, true) 
        {
        }

        public U2HAlertZoneAlertV2Message(byte[] msgBuffer) :
            this(COMMAND, msgBuffer, true)
        {
        }

        /// <summary>
        /// The base receives false, so encoding is left to this constructor. It runs once all five
        /// fields are added and only when isComplete is true.
        /// </summary>
        internal U2HAlertZoneAlertV2Message(IBaseUnitCommand cmd, short messageSize, uint uiUnitId, ushort unitSessionNumber, ushort zoneId, byte alertGroup, ushort dbVersion, ILocation location, bool isComplete)
            : base(cmd, messageSize, uiUnitId, false)
        {

            AddField(new UnitMessageFieldUShort(Fields.SSN.Name, unitSessionNumber));
            AddField(new UnitMessageFieldUShort(Fields.LandmarkId.Name, zoneId));
            AddField(new UnitMessageFieldByte(Fields.AlertGroup.Name, alertGroup));
            // DBVersion sits between the alert group and the location, in the same position as in
            // the decoding constructor, so both constructors agree on field order.
            AddField(new UnitMessageFieldUShort(Fields.DBVersion.Name, dbVersion));
            AddField(new LocationDataField(Fields.LocationData.Name, location));

            if (isComplete)
                FieldsToBuffer();
        }

        internal U2HAlertZoneAlertV2Message(IBaseUnitCommand cmd, byte[] msgBuffer, bool isComplete)
            : base(cmd, msgBuffer, false)
        {

            AddField(new UnitMessageFieldUShort(Fields.SSN.Name));
            AddField(new UnitMessageFieldUShort(Fields.LandmarkId.Name));
            AddField(new UnitMessageFieldByte(Fields.AlertGroup.Name));
            AddField(new UnitMessageFieldUShort(Fields.DBVersion.Name));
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
            // Narrowing from int to ushort wraps without error. For example, 65537 becomes 1.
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

        public ushort DBVersion
        {
            get { return Convert.ToUInt16(this[Fields.DBVersion.Name].GetValue()); }
            // Like the other setters, this one rebuilds the whole buffer after changing a single
            // field.
            private set { ((UnitMessageFieldUShort)this[Fields.DBVersion.Name]).SetValue(value); FieldsToBuffer(); }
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
        /// Both the base checks and the location's timestamp check must pass.
        /// </summary>
        public override bool IsValid { get { return base.IsValid && IsValidTimeStamp; } }

        #endregion

        #region BaseUnitMessage

        public override void ReadXml(XmlReader reader)
        {
            // The base part comes first, then the command element with its four attributes, then
            // the location element. WriteXml produces them in this order.
            base.ReadXml(reader);

            reader.ReadToElement(CommandName);
            ReadXmlAttributes(reader);
            reader.ReadToElement(Fields.LocationData.Name);
            // The location is read from XML into a new object, and the setter then places it in
            // its field and rebuilds the buffer.
            Location loc = new Location();
            ((IXmlSerializable)loc).ReadXml(reader);
            Location = loc;

        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);

            writer.WriteStartElement(CommandName);

            // Called before the location child element is opened, because XmlWriter accepts
            // attributes only before element content.
            WriteXmlAttributes(writer);

            writer.WriteStartElement(Fields.LocationData.Name);
            ((IXmlSerializable)Location).WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteEndElement();
        }

        protected virtual void ReadXmlAttributes(XmlReader reader)
        {
            // The values are read from the command element the reader is on. If an attribute is
            // missing, Parse throws. ZoneId and DBVersion throw OverflowException above 65535,
            // while the session number wraps in its setter.
            UnitSessionSN = int.Parse(reader.GetAttribute(Fields.SSN.Name));
            ZoneId = ushort.Parse(reader.GetAttribute(Fields.LandmarkId.Name));
            AlertGroup = byte.Parse(reader.GetAttribute(Fields.AlertGroup.Name));
            DBVersion = ushort.Parse(reader.GetAttribute(Fields.DBVersion.Name));
        }

        protected virtual void WriteXmlAttributes(XmlWriter writer)
        {
            writer.WriteAttributeString(Fields.SSN.Name, UnitSessionSN.ToString());
            writer.WriteAttributeString(Fields.LandmarkId.Name, ZoneId.ToString());
            writer.WriteAttributeString(Fields.AlertGroup.Name, AlertGroup.ToString());
            writer.WriteAttributeString(Fields.DBVersion.Name, DBVersion.ToString());
        }

        #endregion
    }
}
