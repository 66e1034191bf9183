/*
 * Builds and parses the ECM ignition message a unit sends: a source byte, a session number, an
 * ignition status byte, a power sample, ECM text of variable length and location data. The value
 * constructor adds the fields and packs them into the buffer with FieldsToBuffer. The byte
 * constructor sizes the ECM text from the bytes beyond ConstantSize and unpacks them with
 * BufferToFields. The private setters, called only by ReadXml and the TimeStamp setter, change one
 * field and rebuild the buffer at once. The timestamp and its validity come from the location
 * field, and ReadXml reads back the attributes and nested element that WriteXml writes.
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
    ///     Represents a ignition status message
    /// </summary>
    public class U2HECMIgnitionMessage : BaseU2HMessage, IU2HECMIgnitionMessage
    {
        /// <summary>
        ///     Message command
        /// </summary>
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.EcmIgnition.Command;

        /// <summary>
        ///     Message static size
        /// </summary>
        public static readonly int UNIT_U2H_ECM_IGNITION_MESSAGE_SIZE = Fields.Source.Size +
            Fields.SSN.Size + Fields.IgnitionStatus.Size + Fields.PowerSample.Size + Fields.LocationData.Size + 1;

        /// <summary>
        ///     ctor
        /// </summary>
        public U2HECMIgnitionMessage() : this(0, 0, 0, 0, 0, string.Empty, null)
        {

        }

        /// <summary>
        ///     ctor
        /// </summary>
        /// <param name="uiUnitId">unit id</param>
        public U2HECMIgnitionMessage(uint uiUnitId, byte source, ushort unitSessionNumber, byte ignitionStatus,
            uint powerSample, string ecmData, ILocation location)
            : base(COMMAND, (short)(UNIT_U2H_ECM_IGNITION_MESSAGE_SIZE + ecmData.Length), uiUnitId)
        {
            // UNIT_U2H_ECM_IGNITION_MESSAGE_SIZE leaves the ECM text out, so the base call adds
            // ecmData.Length, and a null ecmData throws there before any field is added. The
            // fields are added in the same order as in the byte constructor.
            AddField(new UnitMessageFieldByte(Fields.Source.Name, source));
            AddField(new UnitMessageFieldUShort(Fields.SSN.Name, unitSessionNumber));
            AddField(new UnitMessageFieldByte(Fields.IgnitionStatus.Name, ignitionStatus));
            AddField(new UnitMessageFieldUInt(Fields.PowerSample.Name, powerSample));
            AddField(new UnitMessageFieldString(Fields.EcmData.Name, (short) (ecmData.Length), ecmData));
            AddField(new LocationDataField(Fields.LocationData.Name, location));
            // Runs only after all six fields are added, so the buffer is built from the complete
            // set of given values.
            FieldsToBuffer();
        }

        /// <summary>
        ///     ctor
        /// </summary>
        /// <param name="ecmDataMessage">unparsed ignition message</param>
        public U2HECMIgnitionMessage(byte[] ecmDataMessage)
            : base(COMMAND, ecmDataMessage)
        {
            // The ECM text length is the buffer length minus ConstantSize, so a buffer exactly
            // ConstantSize long is rejected too and at least one byte of ECM text is required. For
            // example, with a ConstantSize of 40, a 40-byte buffer throws and a 52-byte buffer
            // gives 12 bytes of ECM text.
            if (ecmDataMessage.Length <= ConstantSize)
            {
                throw new SOLRINEXProtocolException("Buffer length is too short", ecmDataMessage);
            }
            AddField(new UnitMessageFieldByte(Fields.Source.Name));
            AddField(new UnitMessageFieldUShort(Fields.SSN.Name));
            AddField(new UnitMessageFieldByte(Fields.IgnitionStatus.Name));
            AddField(new UnitMessageFieldUInt(Fields.PowerSample.Name,0));
            // Both length arguments are the bytes left after the fixed part of the message.
            AddField(new UnitMessageFieldString(Fields.EcmData.Name, (short)(ecmDataMessage.Length - ConstantSize), 
                                                (short)(ecmDataMessage.Length - ConstantSize)));
            AddField(new LocationDataField(Fields.LocationData.Name));
            // Runs after every field is added, so each field is filled from the received bytes.
            BufferToFields();
        }

        /// <summary>
        ///     Ecm data (object view)
        /// </summary>
        public IDictionary<string, object> EcmData
        {
            // Parses the raw text again with Common.SplitCsvKvp on every call, so editing the
            // returned dictionary does not change EcmRawData.
            get { return Common.SplitCsvKvp(EcmRawData); }
        }

        /// <summary>
        ///     Ecm data (raw text)
        /// </summary>
        public string EcmRawData
        {
            get { return (string)this[Fields.EcmData.Name].GetValue(); }
            // Each private setter in this class writes its field and then rebuilds the buffer,
            // which keeps the buffer and the fields in step after every change.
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
            // The field holds a ushort, which is widened to int here, so values run from 0 to
            // 65535.
            get { return Convert.ToInt32(this[Fields.SSN.Name].GetValue()); }
            // In an unchecked context the cast keeps only the low 16 bits, so 65536 is stored as 0
            // and -1 as 65535.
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
        ///     Ignition status
        /// </summary>
        public byte IgnitionStatus
        {
            get { return Convert.ToByte(this[Fields.IgnitionStatus.Name].GetValue()); }
            private set
            {
                ((UnitMessageFieldByte)this[Fields.IgnitionStatus.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        ///     Powr sample 
        /// </summary>
        public uint PowerSample
        {
            get { return Convert.ToUInt32(this[Fields.PowerSample.Name].GetValue()); }
            private set
            {
                ((UnitMessageFieldUInt)this[Fields.PowerSample.Name]).SetValue(value);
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
                // Adds this message's fixed fields to the base's fixed size; the ECM text is the
                // only part not counted.
                return base.ConstantSize + UNIT_U2H_ECM_IGNITION_MESSAGE_SIZE;
            }
        }

        /// <summary>
        ///     Is valid length of message
        /// </summary>
        public override bool IsValid
        {
            // A message is valid only when the base checks pass and the location carries a valid
            // timestamp.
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
                // The location is read, changed and assigned back so that the Location setter runs
                // and FieldsToBuffer puts the new timestamp into the buffer.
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
        /// Reads the same layout WriteXml writes: the base part, then the attributes of the command
        /// element, then the nested location element.
        /// </summary>
        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(COMMAND.Name);

            // Each Parse throws if its attribute is missing or out of range for its type; a Source
            // of "300", for example, overflows byte. Fields already set before the failure keep
            // their new values.
            Source = byte.Parse(reader.GetAttribute(Fields.Source.Name));
            // The session number is parsed as int, so an out-of-range value gets past Parse and is
            // cut to 16 bits by the setter.
            UnitSessionSN = int.Parse(reader.GetAttribute(Fields.SSN.Name));
            IgnitionStatus = byte.Parse(reader.GetAttribute(Fields.IgnitionStatus.Name));
            PowerSample = uint.Parse(reader.GetAttribute(Fields.PowerSample.Name));
            EcmRawData = reader.GetAttribute(Fields.EcmData.Name);
            reader.ReadToElement(Fields.LocationData.Name);

            // A new Location is filled from the XML and then stored through the setter, which
            // rebuilds the buffer.
            var location = new Message.Field.Location();
            location.ReadXml(reader);
            Location = location;
        }
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(COMMAND.Name);
            writer.WriteAttributeString(Fields.Source.Name, Source.ToString());
            writer.WriteAttributeString(Fields.SSN.Name, UnitSessionSN.ToString());
            writer.WriteAttributeString(Fields.IgnitionStatus.Name, IgnitionStatus.ToString());
            writer.WriteAttributeString(Fields.PowerSample.Name, PowerSample.ToString());
            writer.WriteAttributeString(Fields.EcmData.Name, EcmRawData);

            // The location element is nested inside the command element; the first WriteEndElement
            // closes the location element and the second closes the command element.
            writer.WriteStartElement(Fields.LocationData.Name);
            ((IXmlSerializable)Location).WriteXml(writer);
            writer.WriteEndElement();
            writer.WriteEndElement();
        }
        #endregion

    }
}
