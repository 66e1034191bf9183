/*
 * Holds a lane departure event message as named binary fields with a single location and converts
 * it to and from bytes and XML. The value constructor adds the six fields and encodes them with
 * FieldsToBuffer. The byte-array constructor checks the length, adds the same fields empty and in
 * the same order, and decodes them with BufferToFields. Each private setter writes one field and
 * re-encodes the buffer, and ReadXml and the TimeStamp setter go through them. TimeStamp and
 * IsValid depend on that one location.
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
    public class U2HMELaneDepartureMessage : BaseU2HMessage, IU2HMELaneDepartureMessage
    {
        /// <summary>
        /// Command identity shared by every instance; it goes to both base constructors, and its
        /// Name is the XML element name.
        /// </summary>
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.MELaneDeparture.Command;
        /// <summary>
        /// Payload size: one byte plus the five scalar field sizes and one location. It is the
        /// payload length given to the base, and ConstantSize adds it to the base size.
        /// </summary>
        protected static readonly int UNIT_U2HCMD_ME_LANE_DEPARTURE_MESSAGE_SIZE = 1 +
                                                                                  Fields.SSN.Size +
                                                                                  Fields.MEDeviceNum.Size +                                                                          
                                                                                  Fields.MERightLeft.Size +
                                                                                  Fields.MESpeed.Size +
                                                                                  Fields.MELowVisibility.Size +
                                                                                  Fields.LocationData.Size;

        #region Constructors & Destructor

        /// <summary>
        /// Delegates with every numeric field zero and a null location, so the fields are created
        /// and encoded at once.
        /// </summary>
        public U2HMELaneDepartureMessage()
            : this(0, 0, 0, 0,
                   0, 0, null)
        {
        }

        /// <summary>
        /// Each argument after the unit id becomes one field; the byte-array constructor adds the
        /// same six fields in the same order, so keep the two lists matched.
        /// </summary>
        public U2HMELaneDepartureMessage(uint uiUnitId, ushort unitSessionNumber, 
                                    byte medevnum, 
                                    byte rightLeft,
                                    byte mespeed,
                                    byte melowvisibility, [NotNull]ILocation location)
            : base(COMMAND, (short)UNIT_U2HCMD_ME_LANE_DEPARTURE_MESSAGE_SIZE, uiUnitId, false)
        {
            AddField(new UnitMessageFieldUShort(Fields.SSN.Name, unitSessionNumber));
            AddField(new UnitMessageFieldByte(Fields.MEDeviceNum.Name, medevnum));
            AddField(new UnitMessageFieldByte(Fields.MERightLeft.Name, rightLeft));
            AddField(new UnitMessageFieldByte(Fields.MESpeed.Name, mespeed));
            AddField(new UnitMessageFieldByte(Fields.MELowVisibility.Name, melowvisibility));
            AddField(new LocationDataField(Fields.LocationData.Name, location));

            // Encodes only after all six fields exist.
            FieldsToBuffer();
        }

        public U2HMELaneDepartureMessage(byte[] memessage)
            : base(COMMAND, memessage, false)
        {
            // Any buffer shorter than the base size plus the payload size throws before any field
            // is added.
            if (memessage.Length < ConstantSize)
            {
                throw new SOLRINEXProtocolException("Buffer length is to short", memessage);
            }

            // Fields are added empty, in the value constructor's order, so BufferToFields can fill
            // each of them.
            AddField(new UnitMessageFieldUShort(Fields.SSN.Name));
            AddField(new UnitMessageFieldByte(Fields.MEDeviceNum.Name));
            AddField(new UnitMessageFieldByte(Fields.MERightLeft.Name));
            AddField(new UnitMessageFieldByte(Fields.MESpeed.Name));
            AddField(new UnitMessageFieldByte(Fields.MELowVisibility.Name));
            AddField(new LocationDataField(Fields.LocationData.Name));

            BufferToFields();
        }

        #endregion

        #region Properties

        public byte MERightLeft
        {
            // Returns the raw byte as stored; this class does not map it to a side.
            get { return (byte)(byte)base[Fields.MERightLeft.Name].GetValue(); }
            private set
            {
                ((UnitMessageFieldByte)base[Fields.MERightLeft.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public byte MESpeed
        {
            get { return (byte)(byte)base[Fields.MESpeed.Name].GetValue(); }
            private set
            {
                ((UnitMessageFieldByte)base[Fields.MESpeed.Name]).SetValue(value);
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
            // Widens the stored ushort, so the result lies between 0 and 65535.
            get { return Convert.ToInt32(base[Fields.SSN.Name].GetValue()); }
            // The ushort cast narrows; in an unchecked context 65536 becomes 0 and -1 becomes
            // 65535.
            private set
            {
                ((UnitMessageFieldUShort)base[Fields.SSN.Name]).SetValue((ushort)value);
                FieldsToBuffer();
            }
        }

        public ILocation Location
        {
            // The single location field, which TimeStamp, IsValidTimeStamp and IsValid all read.
            get { return (ILocation)base[Fields.LocationData.Name].GetValue(); }
            private set
            {
                ((LocationDataField)base[Fields.LocationData.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Minimum buffer length accepted by the byte-array constructor.
        /// </summary>
        public override int ConstantSize
        {
            get { return base.ConstantSize + UNIT_U2HCMD_ME_LANE_DEPARTURE_MESSAGE_SIZE; }
        }

        public override bool IsValid
        {
            get
            {
                // The timestamp check runs only when the base checks pass.
                return base.IsValid &&
                    IsValidTimeStamp;
            }
        }

        /// <summary>
        /// The setter reads the location, changes its Timestamp and assigns it back through the
        /// private setter, which stores it and re-encodes the buffer.
        /// </summary>
        public DateTime TimeStamp { get { return Location.Timestamp; } set { var location = Location; location.Timestamp = value; Location = location; } }
        public bool IsValidTimeStamp { get { return Location.IsValidTimestamp; } }

        #endregion

        #region Override Members

        /// <summary>
        /// Reads in the order WriteXml writes: base content, the command element's attributes, then
        /// the location child element.
        /// </summary>
        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(COMMAND.Name);
            // A missing attribute makes Parse throw, and out-of-range text throws
            // OverflowException. Each assignment re-encodes the buffer once.
            UnitSessionSN = int.Parse(reader.GetAttribute(Fields.SSN.Name));
            MEDeviceNumber = byte.Parse(reader.GetAttribute(Fields.MEDeviceNum.Name));
            MERightLeft = byte.Parse(reader.GetAttribute(Fields.MERightLeft.Name));
            MESpeed = byte.Parse(reader.GetAttribute(Fields.MESpeed.Name));
            MELowVisibility = byte.Parse(reader.GetAttribute(Fields.MELowVisibility.Name));
            reader.ReadToElement(Fields.LocationData.Name);
            // A fresh concrete Location reads its own content and is then stored through the
            // Location setter.
            SOLRINEX.Framework.Protocol.Unit.v57.Message.Field.Location tempLocation = new SOLRINEX.Framework.Protocol.Unit.v57.Message.Field.Location();
            tempLocation.ReadXml(reader);
            Location = tempLocation;
        }

        /// <summary>
        /// Writes the base content, then a command-named element with the scalar fields as
        /// attributes and the location as a child.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(COMMAND.Name);
            writer.WriteAttributeString(Fields.SSN.Name, UnitSessionSN.ToString());
            writer.WriteAttributeString(Fields.MEDeviceNum.Name, MEDeviceNumber.ToString());
            writer.WriteAttributeString(Fields.MERightLeft.Name, MERightLeft.ToString());
            writer.WriteAttributeString(Fields.MESpeed.Name, MESpeed.ToString());
            writer.WriteAttributeString(Fields.MELowVisibility.Name, MELowVisibility.ToString());
            // The cast throws InvalidCastException if the stored ILocation does not implement
            // IXmlSerializable.
            writer.WriteStartElement(Fields.LocationData.Name);
            ((IXmlSerializable)Location).WriteXml(writer);
            writer.WriteEndElement();         
            // Closes the command element; the WriteEndElement before it closes the location
            // wrapper.
            writer.WriteEndElement();
        }

        #endregion
    }
}
