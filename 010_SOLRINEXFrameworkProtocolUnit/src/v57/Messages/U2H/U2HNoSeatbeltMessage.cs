/*
 * Builds and parses the no-seatbelt unit-to-host message, which carries a source byte, a session
 * number and three locations (start, max, end). The value constructor fills the fields and writes
 * them into the buffer with FieldsToBuffer. The byte-array constructor registers empty fields and
 * fills them from the received bytes with BufferToFields. Each private setter updates its field
 * and then re-serializes, so the buffer stays in step with the fields after every change,
 * including during ReadXml. The timestamp and its validity come from the end location only.
 */
using System;
using System.Xml;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v57.Message;
using SOLRINEX.Framework.Protocol.Unit.v57.Message.Field;

namespace SOLRINEX.Framework.Protocol.Unit.v57.Messages.U2H
{
    public class U2HNoSeatbeltMessage : BaseU2HMessage, IU2HNoSeatbeltMessage
    {
        #region Fields

        /// <summary>
        /// One command descriptor is given to the base constructors and also names the outer XML
        /// element in ReadXml and WriteXml.
        /// </summary>
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.NoSeatbelt.Command;
        /// <summary>
        /// Payload size: one plus the sizes of the five fields. It is passed to the base
        /// constructor and added to the base size in ConstantSize.
        /// </summary>
        protected static readonly int UNIT_U2H_NO_SEATBELT_END_MESSAGE_SIZE =
             1 +
             Fields.Source.Size +
             Fields.SSN.Size +
             Fields.StartLocationData.Size +
             Fields.MaxLocationData.Size +
             Fields.EndLocationData.Size;

        #endregion

        #region Constructors

        /// <summary>
        /// Delegates with zero unit id, source and session number, and null for all three
        /// locations.
        /// </summary>
        public U2HNoSeatbeltMessage()
            : this(0, (byte)0, 0, null, null, null)
        {
        }

        public U2HNoSeatbeltMessage(uint uiUnitId,
                                    byte source,
                                    ushort unitSessionNumber,
                                    Interface.Messages.U2H.ILocation startLocation,
                                    Interface.Messages.U2H.ILocation maxLocation,
                                    Interface.Messages.U2H.ILocation endLocation)
            : base(COMMAND, (short)UNIT_U2H_NO_SEATBELT_END_MESSAGE_SIZE, uiUnitId, false)
        {
            // Fields are added in the same order as in the byte-array constructor, so both
            // constructors describe the same layout.
            AddField(new UnitMessageFieldByte(Fields.Source.Name, source));
            AddField(new UnitMessageFieldUShort(Fields.SSN.Name, unitSessionNumber));
            AddField(new LocationDataField(Fields.StartLocationData.Name, startLocation));
            AddField(new LocationDataField(Fields.MaxLocationData.Name, maxLocation));
            AddField(new LocationDataField(Fields.EndLocationData.Name, endLocation));

            // Serializes the values just added, so a freshly built message already has its bytes.
            FieldsToBuffer();
        }

        public U2HNoSeatbeltMessage(byte[] noSeatbeltEndMessage)
            : base(COMMAND, noSeatbeltEndMessage, false)
        {
            // Registers the same five fields in the same order but without values, so
            // BufferToFields can fill them from the supplied bytes.
            AddField(new UnitMessageFieldByte(Fields.Source.Name));
            AddField(new UnitMessageFieldUShort(Fields.SSN.Name));
            AddField(new LocationDataField(Fields.StartLocationData.Name));
            AddField(new LocationDataField(Fields.MaxLocationData.Name));
            AddField(new LocationDataField(Fields.EndLocationData.Name));

            BufferToFields();
        }

        #endregion

        #region Properties

        public byte Source
        {
            get { return (byte)this[Fields.Source.Name].GetValue(); }
            // The private setter re-serializes after writing the field, so the buffer matches the
            // new value.
            private set { ((UnitMessageFieldByte)this[Fields.Source.Name]).SetValue(value); FieldsToBuffer(); }
        }

        public int UnitSessionSN
        {
            get { return Convert.ToInt32(this[Fields.SSN.Name].GetValue()); }
            // The int is narrowed to ushort because the session field holds a ushort; the getter
            // widens it back with Convert.ToInt32.
            private set { ((UnitMessageFieldUShort)this[Fields.SSN.Name]).SetValue((ushort)value); FieldsToBuffer(); }
        }

        /// <summary>
        /// Location returns the end location, so TimeStamp and IsValidTimeStamp depend only on
        /// EndLocation.
        /// </summary>
        public Interface.Messages.U2H.ILocation Location { get { return EndLocation; } }

        public Interface.Messages.U2H.ILocation StartLocation
        {
            get { return (Interface.Messages.U2H.ILocation)this[Fields.StartLocationData.Name].GetValue(); }
            private set { ((LocationDataField)this[Fields.StartLocationData.Name]).SetValue(value); FieldsToBuffer(); }
        }

        public Interface.Messages.U2H.ILocation MaxLocation
        {
            get { return (Interface.Messages.U2H.ILocation)this[Fields.MaxLocationData.Name].GetValue(); }
            private set { ((LocationDataField)this[Fields.MaxLocationData.Name]).SetValue(value); FieldsToBuffer(); }
        }

        public Interface.Messages.U2H.ILocation EndLocation
        {
            get { return (Interface.Messages.U2H.ILocation)this[Fields.EndLocationData.Name].GetValue(); }
            private set { ((LocationDataField)this[Fields.EndLocationData.Name]).SetValue(value); FieldsToBuffer(); }
        }

        public DateTime TimeStamp
        {
            get
            {
                return Location.Timestamp;
            }
            set
            {
                // The end location is read, its timestamp changed, and the result assigned back
                // through the EndLocation setter, so FieldsToBuffer runs and the new time reaches
                // the buffer.
                var endLocation = EndLocation;
                endLocation.Timestamp = value;
                EndLocation = endLocation;
            }
        }

        /// <summary>
        /// The full fixed size is the base part plus this message's payload size.
        /// </summary>
        public override int ConstantSize { get { return base.ConstantSize + UNIT_U2H_NO_SEATBELT_END_MESSAGE_SIZE; } }

        public override bool IsValid
        {
            get
            {
                // The message is valid only when the base checks pass and the end location's
                // timestamp is valid.
                return base.IsValid && IsValidTimeStamp;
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
            // The base reads its own part first. The reader then moves to the command element,
            // whose attributes hold the source and session number.
            base.ReadXml(reader);
            reader.ReadToElement(COMMAND.Name);
            Source = Byte.Parse(reader.GetAttribute(Fields.Source.Name));
            UnitSessionSN = Int32.Parse(reader.GetAttribute(Fields.SSN.Name));

            // Each location is read from its own wrapper element in the order start, max, end,
            // matching the order in which WriteXml writes them. Each is assigned through its
            // setter, which re-serializes.
            reader.ReadToElement(Fields.StartLocationData.Name);
            var startLocaction = new v57.Message.Field.Location();
            startLocaction.ReadXml(reader);
            StartLocation = startLocaction;

            reader.ReadToElement(Fields.MaxLocationData.Name);
            var maxLocation = new v57.Message.Field.Location();
            maxLocation.ReadXml(reader);
            MaxLocation = maxLocation;

            reader.ReadToElement(Fields.EndLocationData.Name);
            var endLocation = new v57.Message.Field.Location();
            endLocation.ReadXml(reader);
            EndLocation = endLocation;
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            // Writes a command element with source and session attributes and three wrapper
            // elements, each holding one location's XML. The final WriteEndElement closes the
            // command element.
            writer.WriteStartElement(COMMAND.Name);
            writer.WriteAttributeString(Fields.Source.Name, Source.ToString());
            writer.WriteAttributeString(Fields.SSN.Name, UnitSessionSN.ToString());
            writer.WriteStartElement(Fields.StartLocationData.Name);
            StartLocation.WriteXml(writer);
            writer.WriteEndElement();
            writer.WriteStartElement(Fields.MaxLocationData.Name);
            MaxLocation.WriteXml(writer);
            writer.WriteEndElement();
            writer.WriteStartElement(Fields.EndLocationData.Name);
            EndLocation.WriteXml(writer);
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        #endregion
    }
}
