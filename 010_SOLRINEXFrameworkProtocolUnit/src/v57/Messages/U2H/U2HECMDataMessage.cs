/*
 * Builds and parses the unit-to-host ECM data message, whose body is a session number, a
 * variable-length ECM text and a location block. The building constructor takes values and
 * serializes the fields, and the byte constructor derives the ECM length from the buffer size
 * before filling the fields. The private property setters write one field and then re-run
 * FieldsToBuffer so the byte buffer always matches the fields. ReadXml goes through those setters,
 * and WriteXml emits the same attributes and nested element that ReadXml expects.
 */
namespace SOLRINEX.Framework.Protocol.Unit.v57.Messages.U2H
{
    using System;
    using System.Collections.Generic;
    using System.Xml;
    using System.Xml.Serialization;

    using SOLRINEX.Framework.Protocol.Base.Interface.Exceptions;
    using SOLRINEX.Framework.Protocol.Base.Serialization;
    using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
    using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
    using SOLRINEX.Framework.Protocol.Unit.v57.Message;
    using SOLRINEX.Framework.Protocol.Unit.v57.Message.Field;
    using static SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields;

    using Fields = SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields;
    using SOLRINEX.Framework.Utils;

    /// <summary>
    /// U2H ECM Message structure:
    /// BYTES |     FIELD
    /// ------+------------------
    ///   2   UnitSessionSN
    ///   N   EcmData
    /// 12-36 LocationData
    /// </summary>
    public class U2HECMDataMessage : BaseU2HMessage, IU2HECMDataMessage
    {
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.EcmData.Command;

        /// <summary>
        /// Fixed part of the body only; the ECM text has no fixed size, so each instance adds its
        /// string length to this.
        /// </summary>
        protected static readonly int UNIT_U2H_ECM_DATA_MESSAGE_SIZE = 1 + SSN.Size + LocationData.Size;

        /// <summary>
        /// An empty ECM string gives a declared length equal to the fixed size alone.
        /// </summary>
        public U2HECMDataMessage()
            : this(0, 0, string.Empty, null)
        {
        }

        /// <summary>
        /// A null ecmData throws in the base-call argument, before any field is added, because its
        /// Length is read there.
        /// </summary>
        public U2HECMDataMessage(uint uiUnitId, ushort unitSessionNumber, string ecmData,
                                 ILocation location)
            : base(COMMAND, (short)(UNIT_U2H_ECM_DATA_MESSAGE_SIZE + ecmData.Length), uiUnitId, false)
        {
            // Fields are added in wire order, so FieldsToBuffer and BufferToFields lay them out as
            // session number, ECM text, location.
            AddField(new UnitMessageFieldUShort(SSN.Name, unitSessionNumber));
            AddField(new UnitMessageFieldString(Fields.EcmData.Name, (short)(ecmData.Length), ecmData));
            AddField(new LocationDataField(LocationData.Name, location));
            FieldsToBuffer();
        }

        public U2HECMDataMessage(byte[] ecmDataMessage)
            : base(COMMAND, ecmDataMessage, false)
        {
            // The check uses <=, so a valid buffer carries at least one byte of ECM text.
            if (ecmDataMessage.Length <= ConstantSize)
                throw new SOLRINEXProtocolException("Buffer length is too short", ecmDataMessage);
            AddField(new UnitMessageFieldUShort(SSN.Name));
            // The ECM length is whatever the fixed parts leave over: a buffer 10 bytes longer than
            // ConstantSize yields a 10-character string.
            AddField(new UnitMessageFieldString(Fields.EcmData.Name, (short)(ecmDataMessage.Length - ConstantSize),
                                                (short)(ecmDataMessage.Length - ConstantSize)));
            AddField(new LocationDataField(LocationData.Name));
            BufferToFields();
        }

        #region Public properties

        public IDictionary<string, object> EcmData
        {
            // Parsed again from the raw text on every access.
            get { return Common.SplitCsvKvp(EcmRawData); }
        }

        public string EcmRawData
        {
            get { return (string)this[Fields.EcmData.Name].GetValue(); }
            private set
            {
                ((UnitMessageFieldString)this[Fields.EcmData.Name]).SetValue(value, false);
                FieldsToBuffer();
            }
        }

        public int UnitSessionSN
        {
            get { return Convert.ToInt32(this[SSN.Name].GetValue()); }
            private set
            {
                ((UnitMessageFieldUShort)this[SSN.Name]).SetValue((ushort)value);
                FieldsToBuffer();
            }
        }
        public ILocation Location
        {
            get { return (ILocation)this[LocationData.Name].GetValue(); }
            private set
            {
                ((LocationDataField)this[LocationData.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public override int ConstantSize
        {
            // Adds this body's fixed bytes to the base's fixed bytes, so the length check in the
            // byte constructor also covers the base header.
            get { return base.ConstantSize + UNIT_U2H_ECM_DATA_MESSAGE_SIZE; }
        }

        public override bool IsValid
        {
            // A message whose location timestamp is invalid is invalid even when the base checks
            // pass.
            get { return base.IsValid && IsValidTimeStamp; }
        }

        /// <summary>
        /// Gets the time stamp.
        /// </summary>
        public DateTime TimeStamp
        {
            get { return Location.Timestamp; }
            set
            {
                // The location is read, changed and assigned back so that the Location setter runs
                // and the buffer is re-serialized with the new time.
                var location = Location;
                location.Timestamp = value;
                Location = location;
            }
        }

        public bool IsValidTimeStamp
        {
            get { return Location.IsValidTimestamp; }
        }

        #endregion

        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            // The session number and ECM text are attributes of the command element, and the
            // location is its own child element read afterwards.
            reader.ReadToElement(COMMAND.Name);

            // A missing attribute makes int.Parse throw.
            UnitSessionSN = int.Parse(reader.GetAttribute(SSN.Name));
            EcmRawData = reader.GetAttribute(Fields.EcmData.Name);

            reader.ReadToElement(LocationData.Name);
            var location = new Location();
            location.ReadXml(reader);
            Location = location;
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(COMMAND.Name);
            writer.WriteAttributeString(SSN.Name, UnitSessionSN.ToString());
            writer.WriteAttributeString(Fields.EcmData.Name, EcmRawData);
            writer.WriteStartElement(LocationData.Name);
            ((IXmlSerializable)Location).WriteXml(writer);
            writer.WriteEndElement();
            // The first WriteEndElement closes LocationData and this one closes the command
            // element, matching the nesting ReadXml walks.
            writer.WriteEndElement();
        }
    }
}
