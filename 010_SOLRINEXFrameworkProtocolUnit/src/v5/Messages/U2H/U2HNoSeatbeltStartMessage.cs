/*
 * Represents a unit-to-host no-seatbelt-start message carrying a source byte, a session serial
 * number and an encoded location record. One constructor registers the fields with values and
 * packs them with FieldsToBuffer. The other registers the same fields empty and fills them from
 * received bytes with BufferToFields, so the order of AddField calls defines the wire order. Each
 * private setter writes into its field and then rebuilds the buffer. The message timestamp lives
 * inside the location record, so TimeStamp and IsValid both go through Location.
 */
using System;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v5.Message;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;
using static SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields;
using Fields = SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H
{
    public class U2HNoSeatbeltStartMessage : BaseU2HMessage, IU2HNoSeatbeltStartMessage
    {
        private static readonly Interface.Commands.IBaseUnitCommand COMMAND = U2HMessages.Messages.NoSeatbeltStart.Command;
        /// <summary>
        /// The payload length passed to the base constructor, which ConstantSize also adds to the
        /// base size.
        /// </summary>
        protected static readonly int UNIT_U2H_NO_SEATBELT_START_MESSAGE_SIZE = 1
                                                          + Fields.Source.Size // Source
                                                          + SSN.Size // SSN
                                                          + LocationData.Size; // Longitude + Latitude

        #region C'tor
        /// <summary>
        /// A null location leaves the location record zeroed, so TimeStamp reads back as
        /// DateTime.MinValue.
        /// </summary>
        public U2HNoSeatbeltStartMessage() : this(0, 0, 0, null) { }

        public U2HNoSeatbeltStartMessage(uint uiUnitId,
                               byte source,
                               ushort unitSessionNumber,
                               ILocation location)

            : base(COMMAND, (short)UNIT_U2H_NO_SEATBELT_START_MESSAGE_SIZE, uiUnitId, false)
        {
            // Source, SSN and location are added in wire order; the byte constructor below must
            // add them in the same order.
            AddField(new UnitMessageFieldByte(Fields.Source.Name, source));
            AddField(new UnitMessageFieldUShort(SSN.Name, unitSessionNumber));
            AddField(new LocationDataField(LocationData.Name, location));

            FieldsToBuffer();
        }

        /// <summary>
        /// The fields are created empty and BufferToFields fills them only after all three are
        /// registered.
        /// </summary>
        public U2HNoSeatbeltStartMessage(byte[] noSeatbeltStartMessage) : base(COMMAND, noSeatbeltStartMessage, false)
        {
            AddField(new UnitMessageFieldByte(Fields.Source.Name));
            AddField(new UnitMessageFieldUShort(SSN.Name));
            AddField(new LocationDataField(LocationData.Name));
            
            BufferToFields();
        }
        #endregion C'tor

        #region IU2HNoSeatbeltStartMessage Members 
        public byte Source
        {
            get { return (byte)this[Fields.Source.Name].GetValue(); }
            private set
            {
                ((UnitMessageFieldByte)this[Fields.Source.Name]).SetValue(value);

                FieldsToBuffer();
            }
        }

        public int UnitSessionSN
        {
            // The field holds a ushort, widened here to int; the setter casts back to ushort.
            get { return Convert.ToInt32(this[SSN.Name].GetValue()); }
            private set
            {
                ((UnitMessageFieldUShort)this[SSN.Name]).SetValue((ushort)value);

                FieldsToBuffer();
            }
        }

        public ILocation Location
        {
            // Each read decodes a fresh Location from the stored integers, with the scaling losses
            // of LocationDataField.
            get { return (ILocation)this[LocationData.Name].GetValue(); }
            private set
            {
                ((LocationDataField)this[LocationData.Name]).SetValue(value);

                FieldsToBuffer();
            }
        }
        #endregion IU2HNoSeatbeltStartMessage Members

        #region ConstantSize
        public override int ConstantSize
        {
            get { return base.ConstantSize + UNIT_U2H_NO_SEATBELT_START_MESSAGE_SIZE; }
        } 
        #endregion ConstantSize

        public override bool IsValid
        {
            // A message with a valid base but an invalid location timestamp is reported as
            // invalid.
            get { return base.IsValid && IsValidTimeStamp; }
        }

        #region Implementation of ITimeStampMessage
        /// <summary>
        /// Location returns a copy, so the setter must read it, change the timestamp and assign it
        /// back. The value is stored as whole Unix seconds, and DateTime.MinValue leaves the
        /// previous stored timestamp in place.
        /// </summary>
        public DateTime TimeStamp
        {
            get { return Location.Timestamp; }
            set
            {
                var location = Location;
                location.Timestamp = value;
                Location = location;
            }
        }

        public bool IsValidTimeStamp
        {
            // The result depends on Common.IsDateTimeValid applied to the decoded timestamp, which
            // is DateTime.MinValue when none was stored.
            get { return Location.IsValidTimestamp; }
        }
        #endregion
        #region IXmlSerializable Members
        public override void ReadXml(System.Xml.XmlReader reader)
        {
            base.ReadXml(reader);

            // Source, SSN and all location attributes are expected on this one element, which is
            // named after the command.
            reader.ReadToElement(COMMAND.Name);

            // Each assignment goes through a private setter, so the buffer is rebuilt after each
            // of the three values.
            Source = byte.Parse(reader.GetAttribute(Fields.Source.Name));
            UnitSessionSN = int.Parse(reader.GetAttribute(SSN.Name));
            // Location.ReadXml reads the eight location attributes from the same element the
            // reader now points at.
            var location = new Location();
            location.ReadXml(reader);
            Location = location;
        }

        public override void WriteXml(System.Xml.XmlWriter writer)
        {
            base.WriteXml(writer);

            writer.WriteStartElement(COMMAND.Name);

            // Written on the same element that ReadXml reads, with the location attributes
            // following Source and SSN.
            writer.WriteAttributeString(Fields.Source.Name, Source.ToString());
            writer.WriteAttributeString(SSN.Name, UnitSessionSN.ToString());
            ((System.Xml.Serialization.IXmlSerializable)Location).WriteXml(writer);

            writer.WriteEndElement();
        } 
        #endregion
    }
}
