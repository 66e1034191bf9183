/*
 * Builds and parses the no-seatbelt start unit-to-host message, which carries a source byte, a
 * session number and a single location. The value constructor stores the fields and writes them
 * into the buffer with FieldsToBuffer. The byte-array constructor registers empty fields and fills
 * them with BufferToFields. Private setters re-serialize after each change, and the timestamp and
 * its validity come from that one location.
 */
using System;
using System.Xml;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v57.Message;
using SOLRINEX.Framework.Protocol.Unit.v57.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;

namespace SOLRINEX.Framework.Protocol.Unit.v57.Messages.U2H
{
    public class U2HNoSeatbeltStartMessage : BaseU2HMessage, IU2HNoSeatbeltStartMessage
    {
        #region Fields

        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.NoSeatbeltStart.Command;
        /// <summary>
        /// Payload size: one plus the sizes of the source, session and location fields. It is
        /// passed to the base constructor and added in ConstantSize.
        /// </summary>
        protected static readonly int UNIT_U2H_NO_SEATBELT_START_MESSAGE_SIZE =
            1 +
            Fields.Source.Size +
            Fields.SSN.Size +
            Fields.LocationData.Size;

        #endregion

        #region Constructors

        /// <summary>
        /// Delegates with zero unit id, source and session number, and a null location.
        /// </summary>
        public U2HNoSeatbeltStartMessage()
            : this(0, (byte)0, 0, null)
        {
        }

        public U2HNoSeatbeltStartMessage(uint uiUnitId,
                                         byte source,
                                         ushort unitSessionNumber,
                                         Interface.Messages.U2H.ILocation location)
            : base(COMMAND, (short)UNIT_U2H_NO_SEATBELT_START_MESSAGE_SIZE, uiUnitId, false)
        {
            AddField(new UnitMessageFieldByte(Fields.Source.Name, source));
            AddField(new UnitMessageFieldUShort(Fields.SSN.Name, unitSessionNumber));
            // The order of fields here matches the byte-array constructor, so both describe the
            // same layout.
            AddField(new LocationDataField(Fields.LocationData.Name, location));

            FieldsToBuffer();
        }

        public U2HNoSeatbeltStartMessage(byte[] noSeatbeltStartMessage)
            : base(COMMAND, noSeatbeltStartMessage, false)
        {
            // The same three fields are left empty for BufferToFields to fill from the supplied
            // bytes.
            AddField(new UnitMessageFieldByte(Fields.Source.Name));
            AddField(new UnitMessageFieldUShort(Fields.SSN.Name));
            AddField(new LocationDataField(Fields.LocationData.Name));

            BufferToFields();
        }

        #endregion

        #region Properties

        public byte Source
        {
            get { return (byte)this[Fields.Source.Name].GetValue(); }
            private set { ((UnitMessageFieldByte)this[Fields.Source.Name]).SetValue(value); FieldsToBuffer(); }
        }

        public int UnitSessionSN
        {
            get { return Convert.ToInt32(this[Fields.SSN.Name].GetValue()); }
            // The int is narrowed to ushort to fit the session field, then the buffer is rebuilt.
            private set { ((UnitMessageFieldUShort)this[Fields.SSN.Name]).SetValue((ushort)value); FieldsToBuffer(); }
        }

        public Interface.Messages.U2H.ILocation Location
        {
            get { return (Interface.Messages.U2H.ILocation)this[Fields.LocationData.Name].GetValue(); }
            private set { ((LocationDataField)this[Fields.LocationData.Name]).SetValue(value); FieldsToBuffer(); }
        }

        /// <summary>
        /// The full fixed size is the base part plus this message's payload size.
        /// </summary>
        public override int ConstantSize { get { return base.ConstantSize + UNIT_U2H_NO_SEATBELT_START_MESSAGE_SIZE; } }

        public override bool IsValid
        {
            get
            {
                // The message is valid only if the base checks pass and the location's timestamp
                // is valid.
                return base.IsValid && IsValidTimeStamp;
            }
        }

        public DateTime TimeStamp
        {
            get
            {
                return Location.Timestamp;
            }
            set
            {
                // The timestamp is changed on the fetched location and assigned back through the
                // Location setter, so FieldsToBuffer writes the new time into the buffer.
                var location = Location;
                location.Timestamp = value;
                Location = location;
            }
        }

        public bool IsValidTimeStamp
        {
            get
            {
                return Location.IsValidTimestamp;
            }
        }

        #endregion

        #region Methods

        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(COMMAND.Name);

            // Source and session number are read from attributes of the command element the reader
            // was just moved to.
            Source = Byte.Parse(reader.GetAttribute(Fields.Source.Name));
            UnitSessionSN = Int32.Parse(reader.GetAttribute(Fields.SSN.Name));
            // Unlike the three-location message, the location is read straight from the reader
            // with no wrapper element, matching WriteXml.
            var location = new v57.Message.Field.Location();
            location.ReadXml(reader);
            Location = location;
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(COMMAND.Name);
            writer.WriteAttributeString(Fields.Source.Name, Source.ToString());
            writer.WriteAttributeString(Fields.SSN.Name, UnitSessionSN.ToString());
            // The location writes its XML directly inside the command element, with no wrapper
            // element around it.
            Location.WriteXml(writer);
            writer.WriteEndElement();
        }

        #endregion
    }
}
