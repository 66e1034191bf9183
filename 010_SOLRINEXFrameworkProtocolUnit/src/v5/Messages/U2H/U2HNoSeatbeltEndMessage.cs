/*
 * Models the unit-to-host no-seatbelt-end report as a message of six named fields: source, session
 * number, max speed, end speed, location and timestamp. Typed properties cast values out of the
 * base class's field lookup. Each setter calls FieldsToBuffer, so the byte buffer follows every
 * change. A message comes either from values, serialized at once, or from received bytes, where
 * empty fields are added in the same order and filled by BufferToFields. XML holds the base
 * content, then a command-named element whose attributes carry the scalar values and which
 * encloses the location; ReadXml reads them back in that order.
 */
using System;
using System.Linq;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v5.Message;
using System.Xml.Serialization;
using System.Xml;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages;
using SOLRINEX.Framework.Utils.Time;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;
using static SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using System.Diagnostics.Contracts;
using System.Globalization;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H
{
    /// <summary>
    /// ConstantSize reports the base size plus this payload, and IsValid additionally requires a
    /// valid timestamp field.
    /// </summary>
    public class U2HNoSeatbeltEndMessage : BaseU2HMessage, IU2HNoSeatbeltEndMessage
    {
        #region Private Members

        /// <summary>
        /// Passed to the base in both constructors and reused as the XML element name, so writing
        /// and reading agree on it.
        /// </summary>
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.NoSeatbeltEnd.Command;

        // COMMAND +  UNIT_SOURCE + SSN + MAX SPEED + END SPEED + LOCATION SIZE + TIMESTAMP(uint)
        protected static readonly int UNIT_U2H_NO_SEATBELT_END_MESSAGE_SIZE = 1 + Fields.Source.Size + Fields.SSN.Size + Fields.MaxSpeed.Size +
                                                                              Fields.EndSpeed.Size +
                                                                              Fields.LocationData.Size +
                                                                              4; //this is the timestamp

        #endregion Private Members

        #region Properties

        #region Field Properties

        #region Source Field
        public Byte Source
        {
            get { return (Byte)this[Fields.Source.Name].GetValue(); }

            private set
            {
                ((UnitMessageFieldByte)this[Fields.Source.Name]).SetValue(value);
                // Re-serializing here keeps the buffer equal to the fields after each change,
                // including each assignment ReadXml makes.
                FieldsToBuffer();
            }
        }



        #endregion Source Field

        #region MaxSpeed Field

        public UInt16 MaxSpeed
        {
            // Unboxes to UInt16, which matches the UnitMessageFieldUShort both constructors add
            // under this name.
            get { return (UInt16)this[Fields.MaxSpeed.Name].GetValue(); }

            private set
            {
                ((UnitMessageFieldUShort)this[Fields.MaxSpeed.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }
        #endregion MaxSpeed Field

        #region EndSpeed Field

        public UInt16 EndSpeed
        {
            // End speed is its own ushort field, added right after max speed in both constructors,
            // so buffer reads and writes place it there.
            get { return (UInt16)this[Fields.EndSpeed.Name].GetValue(); }

            private set
            {
                ((UnitMessageFieldUShort)this[Fields.EndSpeed.Name]).SetValue(value);
                // As with the other setters, the buffer is rebuilt at once so its end-speed bytes
                // match the field.
                FieldsToBuffer();
            }
        }
        #endregion EndSpeed Field

        #region UnitSessionSN Field

        public Int32 UnitSessionSN
        {
            // The session number is stored as a ushort and widened by Convert.ToInt32 for the
            // Int32 property.
            get { return Convert.ToInt32(this[Fields.SSN.Name].GetValue()); }

            // Narrows the Int32 to ushort before storing, because the field and the wire slot are
            // 16 bits wide.
            private set
            {
                ((UnitMessageFieldUShort)this[Fields.SSN.Name]).SetValue((ushort)value);
                FieldsToBuffer();
            }
        }

        #endregion UnitSessionSN Field

        public ILocation Location
        {
            get { return (ILocation)this[Fields.LocationData.Name].GetValue(); }

            private set
            {
                ((LocationDataField)this[Fields.LocationData.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        #endregion Field Properties

        /// <summary>
        /// Size of a Packet
        /// </summary>
        public override int ConstantSize
        {
            get
            {
                // Sum of the base constant size and this message's payload: one command byte, the
                // Size of each field named above, and four timestamp bytes.
                return base.ConstantSize + UNIT_U2H_NO_SEATBELT_END_MESSAGE_SIZE;
            }
        }

        public override bool IsValid
        {
            get
            {
                // Requires both the base checks and the timestamp field's own validity, so a
                // malformed timestamp makes the whole message invalid.
                return base.IsValid && IsValidTimeStamp;
            }
        }

        public DateTime TimeStamp
        {
            get { return (DateTime)this[Fields.TimeStamp.Name].GetValue(); }

            // Public, unlike the other setters, so a caller can change the timestamp after
            // construction; the buffer is rewritten too.
            set
            {
                ((ITimeStampField)this[Fields.TimeStamp.Name]).SetDate(value);
                FieldsToBuffer();
            }
        }
        public bool IsValidTimeStamp
        {
            get
            {
                return ((ITimeStampField)this[Fields.TimeStamp.Name]).IsValid;
            }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Creates a message
        /// </summary>
        public U2HNoSeatbeltEndMessage()
            : this(0, (Byte)0, 0, 0, 0, null, FastDateTime.Now)
        {
        }

        /// <summary>
        /// Creates a message
        /// </summary>
        public U2HNoSeatbeltEndMessage(uint uiUnitId, Byte source, UInt16 unitSessionNumber, UInt16 maxSpeed, UInt16 endSpeed, ILocation location, DateTime dtTimeStamp)
            : base(COMMAND, (short)UNIT_U2H_NO_SEATBELT_END_MESSAGE_SIZE, uiUnitId)
        {
            // Add the source field
            AddField(new UnitMessageFieldByte(Fields.Source.Name, source));
            // Added in the layout order from the size comment; the byte-array constructor must add
            // them in this same sequence.
            AddField(new UnitMessageFieldUShort(Fields.SSN.Name, unitSessionNumber));

            // Add the MaxSpeed field
            AddField(new UnitMessageFieldUShort(Fields.MaxSpeed.Name, maxSpeed));

            // Add the EndSpeed field
            AddField(new UnitMessageFieldUShort(Fields.EndSpeed.Name, endSpeed));

            // Add the location field
            AddField(new LocationDataField(Fields.LocationData.Name, location));

            AddField(new UnixTimeStampField(dtTimeStamp));
            // Serializes all six fields right away so the buffer is valid before any property is
            // touched.
            FieldsToBuffer();

        } // constructor

        /// <summary>
        /// constructor that builds the message from a buffer coming from the unit
        /// </summary>
        public U2HNoSeatbeltEndMessage(Byte[] noSeatbeltEndMessage)
            : base(COMMAND, noSeatbeltEndMessage)
        {
            // Add the source field
            AddField(new UnitMessageFieldByte(Fields.Source.Name));

            // Empty fields in the value constructor's order, ready to be filled by BufferToFields.
            AddField(new UnitMessageFieldUShort(Fields.SSN.Name));

            // Add the MaxSpeed field
            AddField(new UnitMessageFieldUShort(Fields.MaxSpeed.Name));

            // Add the EndSpeed field
            AddField(new UnitMessageFieldUShort(Fields.EndSpeed.Name));

            // Add the location field
            AddField(new LocationDataField(Fields.LocationData.Name));

            // Add the TimeStamp field
            AddField(new UnixTimeStampField(Fields.TimeStamp.Name));

            // Runs only after every field is added, so each receives its slice of the received
            // bytes.
            BufferToFields();
        } // constructor

        #endregion Constructors

        #region Methods

        #region ToXML

        public override void ReadXml(XmlReader reader)
        {
            Contract.Requires(reader != null);
            base.ReadXml(reader);
            // Moves to the element WriteXml named after the command; every attribute below is read
            // from it by name, so attribute order does not matter.
            reader.ReadToElement(COMMAND.Name);

            // A missing attribute yields null from GetAttribute, which makes the Parse call throw
            // ArgumentNullException.
            Source = Byte.Parse(reader.GetAttribute(Fields.Source.Name));
            UnitSessionSN = Int32.Parse(reader.GetAttribute(Fields.SSN.Name));
            MaxSpeed = UInt16.Parse( reader.GetAttribute(Fields.MaxSpeed.Name));
            // Parsed as UInt16, so a negative or over-65535 value throws instead of being stored.
            EndSpeed = UInt16.Parse(reader.GetAttribute(Fields.EndSpeed.Name));
            // Parsed with the invariant culture, matching the invariant ToString used in
            // WriteXml, so the value round-trips between hosts with different cultures.
            TimeStamp = DateTime.Parse(reader.GetAttribute(Fields.TimeStamp.Name), CultureInfo.InvariantCulture);

            // Read last, after the attributes, because the location sits inside the command
            // element that WriteXml writes.
            Location loc = new Location();
           
            loc.ReadXml(reader);
            Location = loc;
        }

        public override void WriteXml(XmlWriter writer)
        {
            Contract.Requires(writer != null);
            base.WriteXml(writer); //must ALWAYS call the base for any xml writing!!!

            // Opens the element ReadXml searches for; the attributes must follow before the
            // location child, as XmlWriter forbids attributes after child content.
            writer.WriteStartElement(COMMAND.Name);

            writer.WriteAttributeString(Fields.Source.Name, Source.ToString());
            writer.WriteAttributeString(Fields.SSN.Name, UnitSessionSN.ToString());
            writer.WriteAttributeString(Fields.MaxSpeed.Name, MaxSpeed.ToString());
            writer.WriteAttributeString(Fields.EndSpeed.Name, EndSpeed.ToString());
            // Written with the invariant culture; this drops sub-second precision.
            writer.WriteAttributeString(Fields.TimeStamp.Name, TimeStamp.ToString(CultureInfo.InvariantCulture));
            ((IXmlSerializable)Location).WriteXml(writer);

            // Closes the command element, so the location stays nested within it as ReadXml
            // expects.
            writer.WriteEndElement();
        }

        #endregion ToXML

        #endregion Methods

    } //class U2HNoSeatbeltEndMessage

} //namespace
