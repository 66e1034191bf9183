/*
 * Represents a unit-to-host ECM ignition report as named fields over a byte buffer: source,
 * session number, ignition status, power sample, a variable-length ECM text and a location. A
 * message is built either from values, which FieldsToBuffer encodes into the buffer, or from
 * received bytes, which BufferToFields decodes into the same fields. Both constructors register
 * the fields in the same order, so that order must stay matched between them. Properties read
 * fields by name, and private setters re-encode the buffer after each change. ReadXml and WriteXml
 * map the same fields to attributes of one XML element, with the location in a nested element.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using SOLRINEX.Framework.Protocol.Base.Interface.Exceptions;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v57.Message;
using SOLRINEX.Framework.Protocol.Unit.v57.Message.Field;
using SOLRINEX.Framework.Utils;

namespace SOLRINEX.Framework.Protocol.Unit.v57.Messages.U2H
{
    public class U2HECMIgnitionMessage : BaseU2HMessage, IU2HECMIgnitionMessage
    {
        #region Private Members

        /// <summary>
        /// Shared command descriptor; its Name is also the XML element name used by ReadXml and
        /// WriteXml.
        /// </summary>
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.EcmIgnition.Command;

        #endregion Private Members

        #region Constructors

        /// <summary>
        /// The default message has unit id 0, all numbers 0, an empty ECM string and a null
        /// location, so its data length is just the fixed size.
        /// </summary>
        public U2HECMIgnitionMessage()
            : this(0, 0, 0, 0, 0, string.Empty, null)
        {
        }

        /// <summary>
        /// The data length is the fixed part plus the ECM text length, e.g. a 12-character string
        /// adds 12. A null ecmData throws NullReferenceException before any field is added.
        /// </summary>
        public U2HECMIgnitionMessage(uint uiUnitId, byte source, ushort unitSessionNumber, byte ignitionStatus,
                                     uint powerSample, string ecmData, ILocation location)
            : base(COMMAND, (short) (UNIT_U2H_ECM_IGNITION_MESSAGE_SIZE + ecmData.Length), uiUnitId)
        {
            AddField(new UnitMessageFieldByte(Fields.Source.Name, source));
            AddField(new UnitMessageFieldUShort(Fields.SSN.Name, unitSessionNumber));
            AddField(new UnitMessageFieldByte(Fields.IgnitionStatus.Name, ignitionStatus));
            AddField(new UnitMessageFieldUInt(Fields.PowerSample.Name, powerSample));
            // The string field is sized to exactly the given text.
            AddField(new UnitMessageFieldString(Fields.EcmData.Name, (short) (ecmData.Length), ecmData));
            AddField(new LocationDataField(Fields.LocationData.Name, location));

            // Encodes all field values into the buffer once every field is registered.
            FieldsToBuffer();
        }

        /// <summary>
        /// The ECM text is the only part without a fixed width, so its length is whatever the
        /// buffer holds beyond ConstantSize.
        /// </summary>
        public U2HECMIgnitionMessage(byte[] ecmDataMessage) : base(COMMAND, ecmDataMessage)
        {
            // A buffer of exactly ConstantSize bytes is also rejected, so at least one byte of ECM
            // text must be present.
            if (ecmDataMessage.Length <= ConstantSize)
                throw new SOLRINEXProtocolException("Buffer length is too short", ecmDataMessage);

            AddField(new UnitMessageFieldByte(Fields.Source.Name));
            AddField(new UnitMessageFieldUShort(Fields.SSN.Name));
            AddField(new UnitMessageFieldByte(Fields.IgnitionStatus.Name));
            AddField(new UnitMessageFieldUInt(Fields.PowerSample.Name));
            // E.g. with a ConstantSize of 40 and a 55-byte buffer, the ECM string field gets
            // length 15.
            AddField(new UnitMessageFieldString(Fields.EcmData.Name, (short) (ecmDataMessage.Length - ConstantSize),
                                                (short) (ecmDataMessage.Length - ConstantSize)));
            AddField(new LocationDataField(Fields.LocationData.Name));

            // Decodes the received bytes into the fields just registered, so it must come after
            // every AddField call.
            BufferToFields();
        }

        #endregion Constructors

        #region Public Properties

        /// <summary>
        /// ECM data in the form of key-value pairs.
        /// </summary>
        public IDictionary<string, object> EcmData
        {
            // Parsed from the raw CSV text on every read and never cached, so a caller that reads
            // it repeatedly should keep the result.
            get { return Common.SplitCsvKvp(EcmRawData); }
        }

        /// <summary>
        /// ECM data in the form of CSV (comma separated values) raw format
        /// </summary>
        public string EcmRawData
        {
            get { return (string) this[Fields.EcmData.Name].GetValue(); }

            private set
            {
                ((UnitMessageFieldString) this[Fields.EcmData.Name]).SetValue(value);
                // Each private setter re-encodes the whole buffer, so the byte form never lags
                // behind a field change.
                FieldsToBuffer();
            }
        }

        public int UnitSessionSN
        {
            // Stored as a ushort but exposed as an int, so the values run from 0 to 65535.
            get { return Convert.ToInt32(this[Fields.SSN.Name].GetValue()); }

            // In an unchecked context the cast keeps only the low 16 bits, e.g. 65536 is stored as
            // 0.
            private set
            {
                ((UnitMessageFieldUShort) this[Fields.SSN.Name]).SetValue((ushort) value);
                FieldsToBuffer();
            }
        }

        public byte Source
        {
            get { return Convert.ToByte(this[Fields.Source.Name].GetValue()); }

            private set
            {
                ((UnitMessageFieldByte) this[Fields.Source.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public byte IgnitionStatus
        {
            get { return Convert.ToByte(this[Fields.IgnitionStatus.Name].GetValue()); }

            private set
            {
                ((UnitMessageFieldByte) this[Fields.IgnitionStatus.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public uint PowerSample
        {
            get { return Convert.ToUInt32(this[Fields.PowerSample.Name].GetValue()); }

            private set
            {
                ((UnitMessageFieldUInt) this[Fields.PowerSample.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public ILocation Location
        {
            get { return (ILocation) this[Fields.LocationData.Name].GetValue(); }

            private set
            {
                ((LocationDataField) this[Fields.LocationData.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public override int ConstantSize
        {
            // The fixed part of the payload on top of the base size; the ECM text is the only part
            // not counted.
            get { return base.ConstantSize + UNIT_U2H_ECM_IGNITION_MESSAGE_SIZE; }
        }

        public override bool IsValid
        {
            // A message whose location timestamp is not flagged valid fails validation even when
            // the base checks pass.
            get { return base.IsValid && IsValidTimeStamp; }
        }

        #endregion Public Properties

        #region ITimeStampModifierMessage Members

        public DateTime TimeStamp
        {
            get { return Location.Timestamp; }

            // Reads the location, changes its timestamp and assigns it back through the private
            // setter, so FieldsToBuffer re-encodes the location field.
            set { var location = Location; location.Timestamp = value; Location = location; }
        }

        ///<summary>
        /// This flag shows if the timestamp is from GPS or timestamp
        /// came from the board itself
        ///</summary>
        public bool IsValidTimeStamp
        {
            get { return Location.IsValidTimestamp; }
        }

        #endregion ITimeStampModifierMessage Members

        #region IXmlSerializable Members

        public override void ReadXml(XmlReader reader)
        {
            // The base part is read first, then the reader moves to this command's element, whose
            // attributes carry the scalar fields.
            base.ReadXml(reader);

            reader.ReadToElement(COMMAND.Name);

            // A missing attribute gives null, which byte.Parse rejects with ArgumentNullException.
            Source = byte.Parse(reader.GetAttribute(Fields.Source.Name));
            UnitSessionSN = int.Parse(reader.GetAttribute(Fields.SSN.Name));
            IgnitionStatus = byte.Parse(reader.GetAttribute(Fields.IgnitionStatus.Name));
            PowerSample = uint.Parse(reader.GetAttribute(Fields.PowerSample.Name));
            EcmRawData = reader.GetAttribute(Fields.EcmData.Name);

            // The location is a child element, read after all the attributes of the command
            // element.
            reader.ReadToElement(Fields.LocationData.Name);
            var location = new Location();
            location.ReadXml(reader);

            Location = location;
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            // The layout mirrors ReadXml: scalar fields as attributes of the command element and
            // the location as a nested element.
            writer.WriteStartElement(COMMAND.Name);

            writer.WriteAttributeString(Fields.Source.Name, Source.ToString());
            writer.WriteAttributeString(Fields.SSN.Name, UnitSessionSN.ToString());
            writer.WriteAttributeString(Fields.IgnitionStatus.Name, IgnitionStatus.ToString());
            writer.WriteAttributeString(Fields.PowerSample.Name, PowerSample.ToString());
            writer.WriteAttributeString(Fields.EcmData.Name, EcmRawData);

            writer.WriteStartElement(Fields.LocationData.Name);
            ((IXmlSerializable) Location).WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteEndElement();
        }

        #endregion

        /// <summary>
        /// The fixed byte count of this payload, excluding the ECM text. It sets the data length of
        /// constructed messages and, through ConstantSize, the size of the ECM string in received
        /// ones.
        /// </summary>
        public static readonly int UNIT_U2H_ECM_IGNITION_MESSAGE_SIZE = 1 + //Source
                                                                        Fields.Source.Size +
                                                                        Fields.SSN.Size +
                                                                        Fields.IgnitionStatus.Size +
                                                                        Fields.PowerSample.Size +
                                                                        Fields.LocationData.Size;
    }
}
