/*
 * Builds and parses the trip-start message a unit sends to the host, holding a source byte, a
 * session number, ECM text of variable length and a location record. Both constructors register
 * the same four fields in the same order and then either write the fields into the buffer or
 * decode the buffer into them, so the typed properties and the byte form stay in step. Each
 * private setter writes one field and then re-serializes the whole buffer, which is how ReadXml
 * rebuilds the binary form. The timestamp and its validity live inside the location record, not in
 * a field of their own.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v57.Message;
using SOLRINEX.Framework.Protocol.Unit.v57.Message.Field;
using Fields = SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields;
using SOLRINEX.Framework.Utils;

namespace SOLRINEX.Framework.Protocol.Unit.v57.Messages.U2H
{
    public class U2HTripStartMessage : BaseU2HMessage, IU2HTripStartMessage
    {
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.TripStart.Command;
        /// <summary>
        /// This covers only the fixed part of the payload. The ECM text has no fixed size, so it is
        /// added per instance, either from the string length or from what remains of a received
        /// buffer.
        /// </summary>
        protected static readonly int UNIT_U2H_TRIP_START_MESSAGE_SIZE = 1 + Fields.Source.Size + Fields.SSN.Size + Fields.LocationData.Size;

        public U2HTripStartMessage()
            : this(0, 0, 0, string.Empty, null)
        { }

        /// <summary>
        /// The length passed to the base is the fixed size plus ecmData.Length, evaluated before
        /// the body runs, so ecmData must not be null. The cast to short means the total must stay
        /// within short range.
        /// </summary>
        public U2HTripStartMessage(uint uiUnitId, byte source, ushort unitSessionNumber, string ecmData, ILocation location)
            : base(COMMAND, (short)(U2HTripStartMessage.UNIT_U2H_TRIP_START_MESSAGE_SIZE + ecmData.Length), uiUnitId) 
        {
            AddField(new UnitMessageFieldByte(Fields.Source.Name, source));
            AddField(new UnitMessageFieldUShort(Fields.SSN.Name, unitSessionNumber));
            AddField(new UnitMessageFieldString(Fields.EcmData.Name, (short)ecmData.Length, ecmData));
            AddField(new LocationDataField(Fields.LocationData.Name, location));
            FieldsToBuffer();
        }

        public U2HTripStartMessage(byte[] ecmDataMessage)
            : base(COMMAND, ecmDataMessage) 
        {
            AddField(new UnitMessageFieldByte(Fields.Source.Name));
            AddField(new UnitMessageFieldUShort(Fields.SSN.Name));
            // The ECM field gets whatever the buffer holds beyond ConstantSize. A buffer 12 bytes
            // longer than ConstantSize yields an ECM field of length 12; a buffer shorter than
            // ConstantSize would give a negative length.
            AddField(new UnitMessageFieldString(Fields.EcmData.Name, (short)(ecmDataMessage.Length - ConstantSize), (short)(ecmDataMessage.Length - ConstantSize)));
            AddField(new LocationDataField(Fields.LocationData.Name));
            BufferToFields();
        }

        public IDictionary<string, object> EcmData
        {
            get
            {
                // The text is parsed again on every read, so each caller gets a fresh dictionary
                // and edits to it never reach the message.
                return Common.SplitCsvKvp(EcmRawData);
            }
        }

        public string EcmRawData
        {
            get { return (string)this[Fields.EcmData.Name].GetValue(); }
            private set { ((UnitMessageFieldString)this[Fields.EcmData.Name]).SetValue(value); FieldsToBuffer(); }
        }

        public int UnitSessionSN
        {
            get { return Convert.ToInt32(this[Fields.SSN.Name].GetValue()); }
            // The cast to ushort truncates in the default unchecked context, so 65536 is stored as
            // 0.
            private set { ((UnitMessageFieldUShort)this[Fields.SSN.Name]).SetValue((ushort)value); FieldsToBuffer(); }
        }

        public byte Source
        {
            get { return Convert.ToByte(this[Fields.Source.Name].GetValue()); }
            private set { ((UnitMessageFieldByte)this[Fields.Source.Name]).SetValue(value); FieldsToBuffer(); }
        }

        public ILocation Location
        {
            get { return (ILocation)this[Fields.LocationData.Name].GetValue(); }
            private set { ((LocationDataField)this[Fields.LocationData.Name]).SetValue(value); FieldsToBuffer(); }
        }

        #region Overrides of BaseMessage

        public override int ConstantSize
        {
            get { return (base.ConstantSize + UNIT_U2H_TRIP_START_MESSAGE_SIZE); }
        }

        public override bool IsValid
        {
            // Validity also requires the location's timestamp to be valid.
            get { return base.IsValid && IsValidTimeStamp; }
        }

        #region Implementation of IXmlSerializable

        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(COMMAND.Name);
            // All three attributes are read while the reader sits on the command element. The next
            // ReadToElement moves the reader to another element, so these reads must come first.
            Source = byte.Parse(reader.GetAttribute(Fields.Source.Name));
            UnitSessionSN = int.Parse(reader.GetAttribute(Fields.SSN.Name));
            EcmRawData = reader.GetAttribute(Fields.EcmData.Name);
            reader.ReadToElement(Fields.LocationData.Name);
            // A new Location is filled from the reader and assigned through the setter, so the
            // buffer is rebuilt with it.
            Location loc = new Location();
            loc.ReadXml(reader);
            Location = loc;
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(COMMAND.Name);
            writer.WriteAttributeString(Fields.Source.Name, Source.ToString());
            writer.WriteAttributeString(Fields.SSN.Name, UnitSessionSN.ToString());
            writer.WriteAttributeString(Fields.EcmData.Name, EcmRawData);
            writer.WriteStartElement(Fields.LocationData.Name);
            ((IXmlSerializable)Location).WriteXml(writer);
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        #endregion
        #endregion
        #region IU2HTripStartMessage Members

        public DateTime TimeStamp
        {
            get { return Location.Timestamp; }
            // Assigning the location back through the setter is what re-runs FieldsToBuffer.
            // Changing the timestamp on the object alone would leave the buffer out of date.
            set { var location = Location; location.Timestamp = value; Location = location; }
        }

        public bool IsValidTimeStamp
        {
            get { return Location.IsValidTimestamp; }
        }
        #endregion
    }
}
