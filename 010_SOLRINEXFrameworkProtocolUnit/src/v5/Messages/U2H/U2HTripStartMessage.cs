/*
 * Builds and parses the trip start message a unit sends: a source byte, a session number, ECM text
 * of variable length and location data. The value constructor adds the fields and packs them with
 * FieldsToBuffer. The byte constructor sizes the ECM text from the bytes beyond ConstantSize and
 * unpacks them with BufferToFields. The private setters, called only by ReadXml and the TimeStamp
 * setter, change one field and rebuild the buffer at once. The timestamp and its validity come
 * from the location field, and ReadXml reads back what WriteXml writes.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using SOLRINEX.Framework.Protocol.Base.Interface.Exceptions;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v5.Message;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;
using SOLRINEX.Framework.Utils;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H
{
    /// <summary>
    ///     Represents a trip start message
    /// </summary>
    public class U2HTripStartMessage : BaseU2HMessage, IU2HTripStartMessage
    {
        /// <summary>
        ///     Message command
        /// </summary>
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.TripStart.Command;

        /// <summary>
        ///     Message static size
        /// </summary>
        protected static readonly int UNIT_U2H_TRIP_START_MESSAGE_SIZE = Fields.Source.Size +
            Fields.SSN.Size + Fields.LocationData.Size + 1;

        /// <summary>
        ///     ctor
        /// </summary>
        public U2HTripStartMessage() : this(0, 0, 0, string.Empty, null)
        {

        }

        /// <summary>
        ///     ctor
        /// </summary>
        /// <param name="uiUnitId">unit id</param>
        public U2HTripStartMessage(uint uiUnitId, byte source, ushort unitSessionNumber, string ecmData, ILocation location)
            : base(COMMAND, (short)(UNIT_U2H_TRIP_START_MESSAGE_SIZE + ecmData.Length), uiUnitId)
        {
            // UNIT_U2H_TRIP_START_MESSAGE_SIZE leaves the ECM text out, so the base call adds
            // ecmData.Length, and a null ecmData throws there. The field order here matches the
            // byte constructor.
            AddField(new UnitMessageFieldByte(Fields.Source.Name, source));
            AddField(new UnitMessageFieldUShort(Fields.SSN.Name, unitSessionNumber));
            AddField(new UnitMessageFieldString(Fields.EcmData.Name, (short) (ecmData.Length), ecmData));
            AddField(new LocationDataField(Fields.LocationData.Name, location));
            // Runs after all four fields are added, so the buffer holds every given value.
            FieldsToBuffer();
        }

        /// <summary>
        ///     ctor
        /// </summary>
        /// <param name="ecmDataMessage">unparsed tripstart message</param>
        public U2HTripStartMessage(byte[] ecmDataMessage)
            : base(COMMAND, ecmDataMessage)
        {
            // Fields are added in the same order as in the value constructor, so the received
            // bytes map onto the same fields.
            AddField(new UnitMessageFieldByte(Fields.Source.Name));
            AddField(new UnitMessageFieldUShort(Fields.SSN.Name));
            // The ECM text takes whatever lies beyond ConstantSize; a buffer 12 bytes longer than
            // ConstantSize gives 12 bytes of ECM text.
            AddField(new UnitMessageFieldString(Fields.EcmData.Name, (short)(ecmDataMessage.Length - ConstantSize),
                (short)(ecmDataMessage.Length - ConstantSize)));
            AddField(new LocationDataField(Fields.LocationData.Name));
            // Fills the fields just added from the received bytes.
            BufferToFields();
        }

        /// <summary>
        ///     Ecm data (object view)
        /// </summary>
        public IDictionary<string, object> EcmData
        {
            // Parses the raw text again with Common.SplitCsvKvp on every call; editing the
            // returned dictionary does not change EcmRawData.
            get { return Common.SplitCsvKvp(EcmRawData); }
        }

        /// <summary>
        ///     Ecm data (raw text)
        /// </summary>
        public string EcmRawData
        {
            get { return (string)this[Fields.EcmData.Name].GetValue(); }
            // Each private setter here writes its field and then rebuilds the buffer, so the two
            // stay in step.
            private set
            {
                ((UnitMessageFieldString)this[Fields.EcmData.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        ///     Unit session number
        /// </summary>
        public int UnitSessionSN
        {
            get { return Convert.ToInt32(this[Fields.SSN.Name].GetValue()); }
            // In an unchecked context the ushort cast keeps the low 16 bits, so 70000 is stored as
            // 4464.
            private set
            {
                ((UnitMessageFieldUShort)this[Fields.SSN.Name]).SetValue((ushort)value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        ///     Message source
        /// </summary>
        public byte Source
        {
            get { return Convert.ToByte(this[Fields.Source.Name].GetValue()); }
            private set
            {
                ((UnitMessageFieldByte)this[Fields.Source.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        ///     Location
        /// </summary>
        public ILocation Location
        {
            get { return (ILocation)this[Fields.LocationData.Name].GetValue(); }
            private set
            {
                ((LocationDataField)this[Fields.LocationData.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        #region Overrides

        /// <summary>
        ///     constant size
        /// </summary>
        public override int ConstantSize
        {
            get
            {
                // The ECM text is the only part of the message not counted in this fixed size.
                return base.ConstantSize + UNIT_U2H_TRIP_START_MESSAGE_SIZE;
            }
        }

        /// <summary>
        ///     Is valid length of message
        /// </summary>
        public override bool IsValid
        {
            // Requires both the base checks and a valid location timestamp.
            get { return base.IsValid && IsValidTimeStamp; }
        }
        #endregion
        #region TimeStampMessage Members


        /// <summary>
        ///     message timestamp
        /// </summary>
        public DateTime TimeStamp
        {
            get
            {
                return Location.Timestamp;
            }
            set
            {
                // Assigning the location back runs the Location setter, so the buffer gets the new
                // timestamp.
                var location = Location;
                location.Timestamp = value;
                Location = location;
            }
        }

        /// <summary>
        ///     is valid time stamp
        /// </summary>
        public bool IsValidTimeStamp
        {
            get { return Location.IsValidTimestamp; }
        }
        #endregion


        #region Xml Members


        /// <summary>
        /// Reads the base part first, then the attributes of the command element, then the nested
        /// location element, matching WriteXml.
        /// </summary>
        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(COMMAND.Name);

            // Parse throws on a missing or out-of-range attribute, and fields set before the
            // failure keep their new values.
            Source = byte.Parse(reader.GetAttribute(Fields.Source.Name));
            UnitSessionSN = int.Parse(reader.GetAttribute(Fields.SSN.Name));
            EcmRawData = reader.GetAttribute(Fields.EcmData.Name);
            reader.ReadToElement(Fields.LocationData.Name);
            // A new Location is filled from the XML and stored through the setter, which rebuilds
            // the buffer.
            var location = new Message.Field.Location();
            location.ReadXml(reader);
            Location = location;
        }
        /// <summary>
        /// Writes the base part, then one command element holding the scalar values as attributes,
        /// with the location nested inside it.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(COMMAND.Name);
            writer.WriteAttributeString(Fields.Source.Name, Source.ToString());
            writer.WriteAttributeString(Fields.SSN.Name, UnitSessionSN.ToString());
            writer.WriteAttributeString(Fields.EcmData.Name, EcmRawData);
            // The first WriteEndElement closes the location element and the second closes the
            // command element.
            writer.WriteStartElement(Fields.LocationData.Name);
            ((IXmlSerializable)Location).WriteXml(writer);
            writer.WriteEndElement();
            writer.WriteEndElement();
        }
        #endregion

    }
}
