/*
 * Represents a trip-end message as an ordered set of typed fields: source, session number,
 * acceleration and speed statistics, a variable-length ECM text and start and end locations. It
 * can be built from values, which fills the fields and then serializes them with FieldsToBuffer.
 * It can also be built from raw bytes, which creates empty fields, sizes the ECM field from what
 * is left over, and fills everything with BufferToFields. Each private property setter writes its
 * field and then calls FieldsToBuffer, so the buffer follows every change. ReadXml and WriteXml
 * use the same element and attribute layout, so a written message can be read back. TimeStamp and
 * the validity check both come from the end location.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.v5.Message;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;
using static SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields;
using SOLRINEX.Framework.Utils;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H
{
    public class U2HTripEndMessage : BaseU2HMessage, IU2HTripEndMessage
    {
        #region Constants

        /// <summary>
        /// Passed to the base class by both non-default constructors, and its Name is the XML
        /// element that ReadXml looks for and WriteXml writes.
        /// </summary>
        private static readonly Interface.Commands.IBaseUnitCommand COMMAND =
            U2HMessages.Messages.TripEnd.Command;

        /// <summary>
        /// Byte count of this message's fixed part. The ECM text is left out because its length
        /// varies per message; the leading 1 counts a byte that is not tied to any field named
        /// here. ConstantSize adds the base class's own fixed size to this.
        /// </summary>
        protected static readonly int UNIT_U2H_TRIP_END_MESSAGE_SIZE =
                1 +
                Fields.Source.Size +
                Fields.SSN.Size +
                Fields.VarAccX.Size +
                Fields.XNegAcc.Size +
                Fields.PercentTimeInEcoSpeed.Size +
                Fields.PercentTimeInXNegAcc.Size +
                Fields.AccSampleRate.Size +
                Fields.AvgSpeed.Size +
                Fields.VarSpeed.Size +
                Fields.MaxSpeed.Size +
                Fields.ValidGpsSampleCount.Size +
                Fields.StartLocationData.Size +
                Fields.EndLocationData.Size;

        #endregion Constants

        #region properties

        /// <summary>
        /// Parses EcmRawData with Common.SplitCsvKvp on every read, so each call builds a new
        /// dictionary from the current raw text and later edits to it are not stored back.
        /// </summary>
        public IDictionary<String, Object> EcmData
        {
            get
            {
                return Common.SplitCsvKvp(EcmRawData);
            }
        }

        /// <summary>
        /// Setting the text sizes its field to it; the message length is not changed (ReadXml reads it first).
        /// </summary>
        public String EcmRawData
        {
            get
            {
                return (String)this[Fields.EcmData.Name].GetValue();
            }
            private set
            {
                ((UnitMessageFieldString)this[Fields.EcmData.Name]).SetValue(value, false);
                // Each private setter in this class follows the same pattern: change one field,
                // then re-serialize all fields, so the buffer matches after every single
                // assignment, including each step of ReadXml.
                FieldsToBuffer();
            }
        }

        public Int32 UnitSessionSN
        {
            get
            {
                return Convert.ToInt32(this[Fields.SSN.Name].GetValue());
            }
            // The public type is Int32, but the field is an unsigned 16-bit value, so only 0
            // through 65535 fit; ReadXml parses the attribute as Int32 before passing it here.
            private set
            {
                ((UnitMessageFieldUShort)this[Fields.SSN.Name]).SetValue((UInt16)value);
                FieldsToBuffer();
            }
        }

        public Byte Source
        {
            get
            {
                return Convert.ToByte(this[Fields.Source.Name].GetValue());
            }
            private set
            {
                ((UnitMessageFieldByte)this[Fields.Source.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public UInt16 VarAccX
        {
            get
            {
                return (UInt16)this[Fields.VarAccX.Name].GetValue();
            }
            private set
            {
                ((UnitMessageFieldUShort)this[Fields.VarAccX.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public Int16 XNegAcc
        {
            get
            {
                return (Int16)this[Fields.XNegAcc.Name].GetValue();
            }
            private set
            {
                ((UnitMessageFieldShort)this[Fields.XNegAcc.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public UInt16 PercentTimeInEcoSpeed
        {
            get
            {
                return (UInt16)this[Fields.PercentTimeInEcoSpeed.Name].GetValue();
            }
            private set
            {
                ((UnitMessageFieldUShort)this[Fields.PercentTimeInEcoSpeed.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public UInt16 PercentTimeInXNegAcc
        {
            get
            {
                return (UInt16)this[Fields.PercentTimeInXNegAcc.Name].GetValue();
            }
            private set
            {
                ((UnitMessageFieldUShort)this[Fields.PercentTimeInXNegAcc.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public UInt32 AccSampleRate
        {
            get
            {
                return (UInt32)this[Fields.AccSampleRate.Name].GetValue();
            }
            private set
            {
                ((UnitMessageFieldUInt)this[Fields.AccSampleRate.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public UInt16 AvgSpeed
        {
            get
            {
                return (UInt16)this[Fields.AvgSpeed.Name].GetValue();
            }
            private set
            {
                ((UnitMessageFieldUShort)this[Fields.AvgSpeed.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public UInt16 VarSpeed
        {
            get
            {
                return (UInt16)this[Fields.VarSpeed.Name].GetValue();
            }
            private set
            {
                ((UnitMessageFieldUShort)this[Fields.VarSpeed.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public UInt16 MaxSpeed
        {
            get
            {
                return (UInt16)this[Fields.MaxSpeed.Name].GetValue();
            }
            private set
            {
                ((UnitMessageFieldUShort)this[Fields.MaxSpeed.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public UInt16 ValidGpsSampleCount
        {
            get
            {
                return (UInt16)this[Fields.ValidGpsSampleCount.Name].GetValue();
            }
            private set
            {
                ((UnitMessageFieldUShort)this[Fields.ValidGpsSampleCount.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Alias for EndLocation. Its setter is public while EndLocation's is private, so this is
        /// the only way outside code can replace the end location. TimeStamp and IsValidTimeStamp
        /// read through it.
        /// </summary>
        public ILocation Location
        {
            get
            {
                return EndLocation;
            }
            set
            {
                EndLocation = value;
            }
        }

        public ILocation StartLocation
        {
            get
            {
                return (ILocation)this[Fields.StartLocationData.Name].GetValue();
            }
            private set
            {
                ((LocationDataField)this[Fields.StartLocationData.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public ILocation EndLocation
        {
            get
            {
                return (ILocation)this[Fields.EndLocationData.Name].GetValue();
            }
            private set
            {
                ((LocationDataField)this[Fields.EndLocationData.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Covers everything except the ECM text. The byte constructor subtracts this from the
        /// buffer length to work out how long the ECM field is.
        /// </summary>
        public override int ConstantSize { get { return base.ConstantSize + UNIT_U2H_TRIP_END_MESSAGE_SIZE; } }

        /// <summary>
        /// Because of &amp;&amp;, the end-location timestamp is only checked when the base checks
        /// already pass.
        /// </summary>
        public override Boolean IsValid { get { return base.IsValid && IsValidTimeStamp; } }

        #endregion properties

        #region Constructors

        /// <summary>
        /// Builds a message with all numbers zero, an empty ECM text and null locations, so the
        /// length passed to the base is just UNIT_U2H_TRIP_END_MESSAGE_SIZE. It gives ReadXml an
        /// instance to fill.
        /// </summary>
        public U2HTripEndMessage() :
            this(System.UInt32.MinValue,
                System.Byte.MinValue,
                System.UInt16.MinValue,
                System.UInt16.MinValue,
                (Int16)0,
                System.UInt16.MinValue,
                System.UInt16.MinValue,
                System.UInt32.MinValue,
                System.UInt16.MinValue,
                System.UInt16.MinValue,
                System.UInt16.MinValue,
                System.UInt16.MinValue,
                String.Empty,
                null,
                null)
        {
        }


        /// <summary>
        /// ecmData must not be null, because its Length is read in the base call before any field
        /// exists. The sum of the fixed size and the text length is cast to Int16, so it must stay
        /// at or below 32767. For example, "a=1,b=2" (7 chars) gives a length of
        /// UNIT_U2H_TRIP_END_MESSAGE_SIZE + 7.
        /// </summary>
        public U2HTripEndMessage(UInt32 uiUnitId,
            Byte source,
            UInt16 unitSessionNumber,
            UInt16 varAccX,
            Int16 xNegAcc,
            UInt16 percentTimeInEcoSpeed,
            UInt16 percentTimeInNegXAcc,
            UInt32 accSampleRate,
            UInt16 avgSpeed,
            UInt16 varSpeed,
            UInt16 maxSpeed,
            UInt16 validGpsSampleCount,
            String ecmData,
            ILocation startLocation,
            ILocation endLocation)
            : base(COMMAND, (Int16)(UNIT_U2H_TRIP_END_MESSAGE_SIZE + ecmData.Length), uiUnitId, false)
        {
            // Both constructors add the same fields in the same order: Source, SSN, the
            // statistics, ECM text, start location, end location. Keep the two lists aligned when
            // adding or moving a field.
            AddField(
                new UnitMessageFieldByte(
                    Framework.Protocol.Unit.v5.Message.Fields.Source.Name,
                    source));

            AddField(
                new UnitMessageFieldUShort(
                    Framework.Protocol.Unit.v5.Message.Fields.SSN.Name,
                    unitSessionNumber));

            AddField(
                new UnitMessageFieldUShort(
                    Framework.Protocol.Unit.v5.Message.Fields.VarAccX.Name,
                    varAccX));

            AddField(
                new UnitMessageFieldShort(
                    Framework.Protocol.Unit.v5.Message.Fields.XNegAcc.Name,
                    xNegAcc));

            AddField(
                new UnitMessageFieldUShort(
                    Framework.Protocol.Unit.v5.Message.Fields.PercentTimeInEcoSpeed.Name,
                    percentTimeInEcoSpeed));

            AddField(
                new UnitMessageFieldUShort(
                    Framework.Protocol.Unit.v5.Message.Fields.PercentTimeInXNegAcc.Name,
                    percentTimeInNegXAcc));

            AddField(
                new UnitMessageFieldUInt(
                    Framework.Protocol.Unit.v5.Message.Fields.AccSampleRate.Name,
                    accSampleRate));

            AddField(
                new UnitMessageFieldUShort(
                    Framework.Protocol.Unit.v5.Message.Fields.AvgSpeed.Name,
                    avgSpeed));

            AddField(
               new UnitMessageFieldUShort(
                   Framework.Protocol.Unit.v5.Message.Fields.VarSpeed.Name,
                   varSpeed));

            AddField(
                new UnitMessageFieldUShort(
                    Framework.Protocol.Unit.v5.Message.Fields.MaxSpeed.Name,
                    maxSpeed));

            AddField(
                new UnitMessageFieldUShort(
                    Framework.Protocol.Unit.v5.Message.Fields.ValidGpsSampleCount.Name,
                    validGpsSampleCount));

            // The string field is sized to the text's own length, so later changes through
            // EcmRawData resize it rather than pad or cut it.
            AddField(
                new UnitMessageFieldString(
                    Framework.Protocol.Unit.v5.Message.Fields.EcmData.Name,
                    (Int16)ecmData.Length,
                    ecmData));

            AddField(
                new LocationDataField(
                    Framework.Protocol.Unit.v5.Message.Fields.StartLocationData.Name,
                    startLocation));

            AddField(
                new LocationDataField(
                    Framework.Protocol.Unit.v5.Message.Fields.EndLocationData.Name,
                    endLocation));

            // Serialized once, after every field exists, so the buffer gets the full layout in one
            // pass.
            FieldsToBuffer();
        }

        /// <summary>
        /// Parses a received buffer. Fields are created empty, then filled from the bytes at the
        /// end. The ECM field's size is not carried in the fixed part, so it is inferred from the
        /// total length.
        /// </summary>
        public U2HTripEndMessage(Byte[] ecmDataMessage)
            : base(COMMAND, ecmDataMessage, false)
        {
            AddField(
                new UnitMessageFieldByte(
                    Framework.Protocol.Unit.v5.Message.Fields.Source.Name));

            AddField(
                new UnitMessageFieldUShort(
                    Framework.Protocol.Unit.v5.Message.Fields.SSN.Name));

            AddField(
               new UnitMessageFieldUShort(
                   Framework.Protocol.Unit.v5.Message.Fields.VarAccX.Name));

            AddField(
                new UnitMessageFieldShort(
                    Framework.Protocol.Unit.v5.Message.Fields.XNegAcc.Name));

            AddField(
               new UnitMessageFieldUShort(
                   Framework.Protocol.Unit.v5.Message.Fields.PercentTimeInEcoSpeed.Name));

            AddField(
                new UnitMessageFieldUShort(
                    Framework.Protocol.Unit.v5.Message.Fields.PercentTimeInXNegAcc.Name));

            AddField(
                new UnitMessageFieldUInt(Framework.Protocol.Unit.v5.Message.Fields.AccSampleRate.Name, 0));

            AddField(
                new UnitMessageFieldUShort(
                    Framework.Protocol.Unit.v5.Message.Fields.AvgSpeed.Name));

            AddField(
               new UnitMessageFieldUShort(
                   Framework.Protocol.Unit.v5.Message.Fields.VarSpeed.Name));

            AddField(
                new UnitMessageFieldUShort(
                    Framework.Protocol.Unit.v5.Message.Fields.MaxSpeed.Name));

            AddField(
                new UnitMessageFieldUShort(
                    Framework.Protocol.Unit.v5.Message.Fields.ValidGpsSampleCount.Name));

            // Whatever is left beyond the fixed part is the ECM text. For example, a buffer
            // ConstantSize + 20 bytes long gives a 20-byte ECM field, and one exactly ConstantSize
            // long gives an empty one.
            Int32 ecmDataLength = ecmDataMessage.Length - ConstantSize;
            // A buffer shorter than the fixed part, or one leaving more than 32767 bytes for the
            // Int16-sized ECM field, is rejected here, before any bytes are parsed into fields.
            if (ecmDataLength < 0 || ecmDataLength > Int16.MaxValue)
            {
                throw new ArgumentOutOfRangeException("ecmDataMessage");
            }

            AddField(
                new UnitMessageFieldString(
                    Framework.Protocol.Unit.v5.Message.Fields.EcmData.Name,
                    (Int16)ecmDataLength, (Int16)ecmDataLength));

            AddField(
                new LocationDataField(
                    Framework.Protocol.Unit.v5.Message.Fields.StartLocationData.Name));

            AddField(
                new LocationDataField(
                    Framework.Protocol.Unit.v5.Message.Fields.EndLocationData.Name));

            // Runs only after the ECM field has its inferred size, so the start and end locations
            // that follow it are read from the right offsets.
            BufferToFields();
        }
        #endregion Constructors


        #region public methods

        /// <summary>
        /// Reads the base content, moves to the command element and reads every scalar from its
        /// attributes. It then reads each location from its own child element, in the order
        /// WriteXml writes them. Each assignment goes through a setter, so the buffer is rebuilt
        /// after each one.
        /// </summary>
        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(COMMAND.Name);
            // GetAttribute returns null for a missing attribute and the numeric Parse methods
            // throw on null or non-numeric text, so every attribute except the ECM text must be
            // present and valid.
            this.Source = byte.Parse(reader.GetAttribute(Framework.Protocol.Unit.v5.Message.Fields.Source.Name));
            this.UnitSessionSN = Int32.Parse(reader.GetAttribute(Framework.Protocol.Unit.v5.Message.Fields.SSN.Name));
            this.VarAccX = UInt16.Parse(reader.GetAttribute(Framework.Protocol.Unit.v5.Message.Fields.VarAccX.Name));
            this.XNegAcc = Int16.Parse(reader.GetAttribute(Framework.Protocol.Unit.v5.Message.Fields.XNegAcc.Name));
            this.PercentTimeInEcoSpeed = UInt16.Parse(reader.GetAttribute(Framework.Protocol.Unit.v5.Message.Fields.PercentTimeInEcoSpeed.Name));
            this.PercentTimeInXNegAcc = UInt16.Parse(reader.GetAttribute(Framework.Protocol.Unit.v5.Message.Fields.PercentTimeInXNegAcc.Name));
            this.AccSampleRate = UInt32.Parse(reader.GetAttribute(Framework.Protocol.Unit.v5.Message.Fields.AccSampleRate.Name));
            this.AvgSpeed = UInt16.Parse(reader.GetAttribute(Framework.Protocol.Unit.v5.Message.Fields.AvgSpeed.Name));
            this.VarSpeed = UInt16.Parse(reader.GetAttribute(Framework.Protocol.Unit.v5.Message.Fields.VarSpeed.Name));
            this.MaxSpeed = UInt16.Parse(reader.GetAttribute(Framework.Protocol.Unit.v5.Message.Fields.MaxSpeed.Name));
            this.ValidGpsSampleCount = UInt16.Parse(reader.GetAttribute(Framework.Protocol.Unit.v5.Message.Fields.ValidGpsSampleCount.Name));
            this.EcmRawData = reader.GetAttribute(Framework.Protocol.Unit.v5.Message.Fields.EcmData.Name);
            reader.ReadToElement(Framework.Protocol.Unit.v5.Message.Fields.StartLocationData.Name);
            // A new Location is created for each child element, so the start and end locations
            // never share one object.
            var location = new Location();
            location.ReadXml(reader);
            this.StartLocation = location;
            reader.ReadToElement(Framework.Protocol.Unit.v5.Message.Fields.EndLocationData.Name);
            location = new Location();
            location.ReadXml(reader);
            this.EndLocation = location;
        }

        /// <summary>
        /// Writes the base content and then one command element. The scalars and ECM text go in
        /// attributes, followed by StartLocationData and EndLocationData child elements, each
        /// wrapping that location's own XML. ReadXml expects exactly this layout.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);

            writer.WriteStartElement(COMMAND.Name);
            writer.WriteAttributeString(Framework.Protocol.Unit.v5.Message.Fields.Source.Name, Source.ToString());
            writer.WriteAttributeString(Framework.Protocol.Unit.v5.Message.Fields.SSN.Name, UnitSessionSN.ToString());
            writer.WriteAttributeString(Framework.Protocol.Unit.v5.Message.Fields.VarAccX.Name, VarAccX.ToString());
            writer.WriteAttributeString(Framework.Protocol.Unit.v5.Message.Fields.XNegAcc.Name, XNegAcc.ToString());
            writer.WriteAttributeString(Framework.Protocol.Unit.v5.Message.Fields.PercentTimeInEcoSpeed.Name, PercentTimeInEcoSpeed.ToString());
            writer.WriteAttributeString(Framework.Protocol.Unit.v5.Message.Fields.PercentTimeInXNegAcc.Name, PercentTimeInXNegAcc.ToString());
            writer.WriteAttributeString(Framework.Protocol.Unit.v5.Message.Fields.AccSampleRate.Name, AccSampleRate.ToString());
            writer.WriteAttributeString(Framework.Protocol.Unit.v5.Message.Fields.AvgSpeed.Name, AvgSpeed.ToString());
            writer.WriteAttributeString(Framework.Protocol.Unit.v5.Message.Fields.VarSpeed.Name, VarSpeed.ToString());
            writer.WriteAttributeString(Framework.Protocol.Unit.v5.Message.Fields.MaxSpeed.Name, MaxSpeed.ToString());
            writer.WriteAttributeString(Framework.Protocol.Unit.v5.Message.Fields.ValidGpsSampleCount.Name, ValidGpsSampleCount.ToString());
            writer.WriteAttributeString(Framework.Protocol.Unit.v5.Message.Fields.EcmData.Name, EcmRawData);
            // The location is cast to IXmlSerializable, so whatever ILocation object is stored
            // must also implement that interface, or the cast throws InvalidCastException.
            writer.WriteStartElement(Framework.Protocol.Unit.v5.Message.Fields.StartLocationData.Name);
            ((IXmlSerializable)this.StartLocation).WriteXml(writer);
            writer.WriteEndElement();
            writer.WriteStartElement(Framework.Protocol.Unit.v5.Message.Fields.EndLocationData.Name);
            ((IXmlSerializable)this.EndLocation).WriteXml(writer);
            writer.WriteEndElement();
            // Closes the command element opened at the start of this method.
            writer.WriteEndElement();
        }
        #endregion public methods

        #region Implementation of ITimeStampMessage

        /// <summary>
        /// The message's time is the end location's timestamp; there is no separate timestamp field
        /// in this class.
        /// </summary>
        public DateTime TimeStamp
        {
            get
            {
                return this.Location.Timestamp;
            }
            set
            {
                // The changed location is assigned back through Location. That runs the
                // EndLocation setter, so the field is updated and the buffer is re-serialized with
                // the new time.
                var location = this.Location;
                location.Timestamp = value;
                this.Location = location;
            }
        }

        /// <summary>
        /// Delegates to the end location's own check and is combined into IsValid.
        /// </summary>
        public Boolean IsValidTimeStamp
        {
            get
            {
                return Location.IsValidTimestamp;
            }
        }
        #endregion
    }
}
