/*
 * Holds a headway event message as a fixed-size set of named binary fields and converts it to and
 * from bytes and XML. The value constructor adds the fields and encodes them with FieldsToBuffer.
 * The byte-array constructor checks the length, adds the same fields empty and in the same order,
 * and decodes them with BufferToFields. Each private setter writes one field and then re-encodes
 * the whole buffer, and ReadXml goes through those setters, so fields and bytes stay in step.
 * Location, TimeStamp and IsValid come from the end location only, never from the start location.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using SOLRINEX.Framework.Protocol.Base.Interface.Exceptions;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v57.Message;
using SOLRINEX.Framework.Protocol.Unit.v57.Message.Field;
using static SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields;
using JetBrains.Annotations;

namespace SOLRINEX.Framework.Protocol.Unit.v57.Messages.U2H
{
    public class U2HMEHeadwayMessage : BaseU2HMessage, IU2HMEHeadwayMessage
    {
        /// <summary>
        /// Command identity shared by every instance; both base constructors receive it, and its
        /// Name is the XML element name that ReadXml looks for and WriteXml writes.
        /// </summary>
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.MEHeadway.Command;
        /// <summary>
        /// Payload size in bytes: one byte on top of the summed field sizes, with LocationData.Size
        /// counted once for each of the two location fields. The value constructor passes it to the
        /// base as a short, and ConstantSize adds it to the base size to get the minimum accepted
        /// buffer length.
        /// </summary>
        protected static readonly int UNIT_U2HCMD_ME_HEADWAY_EVENT_MESSAGE_SIZE = 1 +
                                                                                 Fields.SSN.Size +
                                                                                 Fields.MEDeviceNum.Size +
                                                                                 Fields.MESeverity.Size +
                                                                                 Fields.MEHeadwayMin.Size +
                                                                                 Fields.MEHeadwayAvg.Size +
                                                                                 Fields.MEEventDuration.Size +
                                                                                 Fields.MESpeedAvg.Size +
                                                                                 Fields.MELowVisibility.Size +
                                                                                 Fields.LocationData.Size +
                                                                                 Fields.LocationData.Size;
        #region Constructors & Destructor

        /// <summary>
        /// Delegates to the value constructor with every numeric field zero and null for both
        /// locations, so the fields are created and encoded straight away.
        /// </summary>
        public U2HMEHeadwayMessage():
            this(0, 0, 0, 0,
                 0, 0,
                 0, 0,
                 0, null, null)
        {
        }

        /// <summary>
        /// Builds the message from values: the unit id and payload size go to the base, and each
        /// remaining argument becomes one named field.
        /// </summary>
        public U2HMEHeadwayMessage(uint uiUnitId, ushort unitSessionNumber, byte medevnum,
                                   byte severity,
                                   byte headwayMin,
                                   short headwayAvg,
                                   ushort eventDuration,
                                   byte speedAvg,
                                   byte melowvisibility, [NotNull] ILocation startLocation,
                                   [NotNull] ILocation endLocation)
            : base(COMMAND, (short)UNIT_U2HCMD_ME_HEADWAY_EVENT_MESSAGE_SIZE, uiUnitId, false)
        {
            // The byte-array constructor adds these same ten fields in the same order; keep the
            // two lists matched when adding or moving a field.
            AddField(new UnitMessageFieldUShort(Fields.SSN.Name, unitSessionNumber));
            AddField(new UnitMessageFieldByte(Fields.MEDeviceNum.Name, medevnum));
            AddField(new UnitMessageFieldByte(Fields.MESeverity.Name, severity));
            AddField(new UnitMessageFieldByte(Fields.MEHeadwayMin.Name, headwayMin));
            AddField(new UnitMessageFieldShort(Fields.MEHeadwayAvg.Name, headwayAvg));
            AddField(new UnitMessageFieldUShort(Fields.MEEventDuration.Name, eventDuration));
            AddField(new UnitMessageFieldByte(Fields.MESpeedAvg.Name, speedAvg));
            AddField(new UnitMessageFieldByte(Fields.MELowVisibility.Name, melowvisibility));
            // Start and end locations get separate field names, so each can be looked up on its
            // own, although both are sized with LocationData.Size.
            AddField(new LocationDataField(Fields.StartLocationData.Name, startLocation));
            AddField(new LocationDataField(Fields.EndLocationData.Name, endLocation));

            // Encodes the fields into the buffer only after all ten have been added.
            FieldsToBuffer();
        }

        /// <summary>
        /// Parses a received buffer: the base constructor takes the raw bytes, then the length is
        /// checked before any field is added or decoded.
        /// </summary>
        public U2HMEHeadwayMessage(byte[] HeadwayMessage)
            : base(COMMAND, HeadwayMessage, false)
        {
            // ConstantSize is the base size plus this message's payload size, so any shorter
            // buffer throws here.
            if (HeadwayMessage.Length < ConstantSize)
            {
                throw new SOLRINEXProtocolException("Buffer length is to short", HeadwayMessage);
            }

            // Fields are added without values, in the value constructor's order, so BufferToFields
            // has the full set to fill.
            AddField(new UnitMessageFieldUShort(Fields.SSN.Name));
            AddField(new UnitMessageFieldByte(Fields.MEDeviceNum.Name));
            AddField(new UnitMessageFieldByte(Fields.MESeverity.Name));
            AddField(new UnitMessageFieldByte(Fields.MEHeadwayMin.Name));
            AddField(new UnitMessageFieldShort(Fields.MEHeadwayAvg.Name));
            AddField(new UnitMessageFieldUShort(Fields.MEEventDuration.Name));
            AddField(new UnitMessageFieldByte(Fields.MESpeedAvg.Name));
            AddField(new UnitMessageFieldByte(Fields.MELowVisibility.Name));
            AddField(new LocationDataField(Fields.StartLocationData.Name));
            AddField(new LocationDataField(Fields.EndLocationData.Name));

            // Decodes the buffer into the fields just added; every property getter below reads
            // from these fields.
            BufferToFields();
        }

        #endregion

        #region Properties

        public byte Severity
        {
            // Unboxes the field value as a byte, which matches the UnitMessageFieldByte added for
            // this name in both constructors.
            get { return (byte)(byte)base[Fields.MESeverity.Name].GetValue(); }
            // Within this class only ReadXml sets it; after each write the whole buffer is
            // re-encoded so the bytes match the fields.
            private set
            {
                ((UnitMessageFieldByte)base[Fields.MESeverity.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public byte HeadwayMin
        {
            get { return (byte)(byte)base[Fields.MEHeadwayMin.Name].GetValue(); }
            private set
            {
                ((UnitMessageFieldByte)base[Fields.MEHeadwayMin.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public short HeadwayAvg
        {
            // This is the only signed field in the message; the cast must stay short to match the
            // UnitMessageFieldShort added for it.
            get { return (short)(short)base[Fields.MEHeadwayAvg.Name].GetValue(); }
            private set
            {
                ((UnitMessageFieldShort)base[Fields.MEHeadwayAvg.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public ushort EventDuration
        {
            get { return (ushort)(ushort)base[Fields.MEEventDuration.Name].GetValue(); }
            private set
            {
                ((UnitMessageFieldUShort)base[Fields.MEEventDuration.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public byte SpeedAvg
        {
            get { return (byte)(byte)base[Fields.MESpeedAvg.Name].GetValue(); }
            private set
            {
                ((UnitMessageFieldByte)base[Fields.MESpeedAvg.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public byte MEDeviceNumber
        {
            get { return (byte)(byte)base[Fields.MEDeviceNum.Name].GetValue(); }
            private set
            {
                ((UnitMessageFieldByte)base[Fields.MEDeviceNum.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public byte MELowVisibility
        {
            get { return (byte)(byte)base[Fields.MELowVisibility.Name].GetValue(); }
            private set
            {
                ((UnitMessageFieldByte)base[Fields.MELowVisibility.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public int UnitSessionSN
        {
            // The field stores a ushort; Convert.ToInt32 widens it, so the getter returns values
            // from 0 to 65535.
            get { return Convert.ToInt32(base[Fields.SSN.Name].GetValue()); }
            // Narrows with a ushort cast; in an unchecked context 65536 becomes 0 and -1 becomes
            // 65535 instead of failing.
            private set
            {
                ((UnitMessageFieldUShort)base[Fields.SSN.Name]).SetValue((ushort)value);
                FieldsToBuffer();
            }
        }

        public ILocation StartLocation
        {
            // Holds where the event began; no other member here reads it.
            get { return (ILocation)base[Fields.StartLocationData.Name].GetValue(); }
            private set
            {
                ((LocationDataField)base[Fields.StartLocationData.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public ILocation EndLocation
        {
            // Backs Location, so it drives TimeStamp, IsValidTimeStamp and IsValid.
            get { return (ILocation)base[Fields.EndLocationData.Name].GetValue(); }
            private set
            {
                ((LocationDataField)base[Fields.EndLocationData.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Returns the end location, so every location-based check on this message looks at the end
        /// of the event.
        /// </summary>
        public ILocation Location { get { return EndLocation; } }

        /// <summary>
        /// Minimum buffer length, checked by the byte-array constructor: base size plus this
        /// message's payload size.
        /// </summary>
        public override int ConstantSize
        {
            get { return base.ConstantSize + UNIT_U2HCMD_ME_HEADWAY_EVENT_MESSAGE_SIZE; }
        }

        public override bool IsValid
        {
            get
            {
                // Valid only when the base checks pass and the end location's timestamp is valid;
                // && skips the timestamp check when the base check fails.
                return base.IsValid &&
                    IsValidTimeStamp;
            }
        }

        /// <summary>
        /// Reads and writes the timestamp of the end location; the setter writes the changed copy
        /// back through EndLocation.
        /// </summary>
        public DateTime TimeStamp { get { return Location.Timestamp; } set { var endLocation = EndLocation; endLocation.Timestamp = value; EndLocation = endLocation; } }
        /// <summary>
        /// Only the end location's timestamp is checked here; the start location's timestamp plays
        /// no part.
        /// </summary>
        public bool IsValidTimeStamp { get { return Location.IsValidTimestamp; } }

        #endregion

        #region Override Members

        /// <summary>
        /// Restores the message in the order WriteXml emits it: base content, then the command
        /// element's attributes, then the start and end location child elements.
        /// </summary>
        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(COMMAND.Name);
            // A missing attribute gives null and makes Parse throw, and text out of range, such as
            // 300 for a byte field, throws OverflowException. int.Parse accepts 70000, which the
            // setter then narrows to ushort. Each assignment re-encodes the buffer.
            UnitSessionSN = int.Parse(reader.GetAttribute(Fields.SSN.Name));
            MEDeviceNumber = byte.Parse(reader.GetAttribute(Fields.MEDeviceNum.Name));
            Severity = byte.Parse(reader.GetAttribute(Fields.MESeverity.Name));
            HeadwayMin = byte.Parse(reader.GetAttribute(Fields.MEHeadwayMin.Name));
            HeadwayAvg = short.Parse(reader.GetAttribute(Fields.MEHeadwayAvg.Name));
            EventDuration = ushort.Parse(reader.GetAttribute(Fields.MEEventDuration.Name));
            SpeedAvg = byte.Parse(reader.GetAttribute(Fields.MESpeedAvg.Name));
            MELowVisibility = byte.Parse(reader.GetAttribute(Fields.MELowVisibility.Name));
            reader.ReadToElement(Fields.StartLocationData.Name);
            // A fresh concrete Location reads its own XML content; assigning it through
            // StartLocation stores it in the field and re-encodes the buffer.
            SOLRINEX.Framework.Protocol.Unit.v57.Message.Field.Location tmpLocToStart = new SOLRINEX.Framework.Protocol.Unit.v57.Message.Field.Location();
            tmpLocToStart.ReadXml(reader);
            StartLocation = tmpLocToStart;
            // The end location element is read after the start element, matching the order in
            // which WriteXml writes them.
            reader.ReadToElement(Fields.EndLocationData.Name);
            SOLRINEX.Framework.Protocol.Unit.v57.Message.Field.Location tmpLocToEnd = new SOLRINEX.Framework.Protocol.Unit.v57.Message.Field.Location();
            tmpLocToEnd.ReadXml(reader);
            EndLocation = tmpLocToEnd;
        }

        /// <summary>
        /// Writes the base content, then one element named after the command, with each numeric
        /// field as a decimal attribute and the two locations as child elements.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(COMMAND.Name);
            writer.WriteAttributeString(Fields.SSN.Name, UnitSessionSN.ToString());
            writer.WriteAttributeString(Fields.MEDeviceNum.Name, MEDeviceNumber.ToString());
            writer.WriteAttributeString(Fields.MESeverity.Name, Severity.ToString());
            writer.WriteAttributeString(Fields.MEHeadwayMin.Name, HeadwayMin.ToString());
            writer.WriteAttributeString(Fields.MEHeadwayAvg.Name, HeadwayAvg.ToString());
            writer.WriteAttributeString(Fields.MEEventDuration.Name, EventDuration.ToString());
            writer.WriteAttributeString(Fields.MESpeedAvg.Name, SpeedAvg.ToString());
            writer.WriteAttributeString(Fields.MELowVisibility.Name, MELowVisibility.ToString());
            // Each location writes its own content inside a wrapper element named after its field;
            // the cast throws InvalidCastException if the stored ILocation does not implement
            // IXmlSerializable.
            writer.WriteStartElement(Fields.StartLocationData.Name);
            ((IXmlSerializable)StartLocation).WriteXml(writer);
            writer.WriteEndElement();
            writer.WriteStartElement(Fields.EndLocationData.Name);
            ((IXmlSerializable)EndLocation).WriteXml(writer);
            // Closes the end location wrapper; the next WriteEndElement closes the command
            // element.
            writer.WriteEndElement();           
            writer.WriteEndElement();
        }

        #endregion
    }
}
