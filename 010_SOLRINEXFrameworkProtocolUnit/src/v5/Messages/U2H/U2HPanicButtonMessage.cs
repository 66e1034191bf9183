using System;
using System.Globalization;
using System.Linq;

using System.Xml;
using System.Xml.Serialization;

using SOLRINEX.Framework.Protocol.Base.Serialization;

using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;

using SOLRINEX.Framework.Protocol.Unit.Message;
using SOLRINEX.Framework.Protocol.Unit.Message.Field;

using SOLRINEX.Framework.Protocol.Unit.v5.Message;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;
using static SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields;

using SOLRINEX.Framework.Utils;
using SOLRINEX.Framework.Utils.Time;

using Fields = SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H
{
    /// <summary>
    /// Panic-button message sent from a unit to the host. The field order added in both
    /// constructors defines the byte layout, so the packing constructor and the parsing constructor
    /// must list the same fields in the same order.
    /// </summary>
    public class U2HPanicButtonMessage : BaseU2HMessage, IU2HPanicButtonMessage
    {
        #region Constructors And Properties

        /// <summary>
        /// Heading travels as one byte in units of 2 degrees, so 0 to 359 degrees fits into 0 to
        /// 179.
        /// </summary>
        private const int HEADING_DIVIDER = 2;

        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.PanicButton.Command;
        /// <summary>
        /// Payload size handed to the base class. The leading 1 and the trailing 4 are counted
        /// apart from the field sizes, the 4 being the Unix time stamp. Adding or removing a field
        /// means updating this sum as well as the field lists.
        /// </summary>
        private static readonly int UNIT_U2H_PANIC_BUTTON_MESSAGE_SIZE =
            1 + SSN.Size + // session id
            Fields.PanicButtonMessageType.Size +
            Duration.Size +
            Fields.DriverKeyType.Size +
            Fields.DriverKey.Size +
            Fields.Latitude.Size +
            Fields.Longitude.Size +
            Fields.Speed.Size +
            Fields.Heading.Size + 4; // time stamp

        /// <summary>
        /// Parameterless form, used before ReadXml fills the values. It builds a zeroed message
        /// with a null driver key and the current time.
        /// </summary>
        public U2HPanicButtonMessage() : this(0, 0, 0, 0, 0, null, 0, 0, 0, 0, FastDateTime.Now)
        {
        }

        /// <summary>
        /// Heading is cast from decimal degrees to short, so any fraction is dropped before the
        /// halving in the main constructor.
        /// </summary>
        public U2HPanicButtonMessage(uint uiUnitId, ushort unitSessionNumber, byte messageType,
            ushort buttonPressDuration, byte driverKeyType, byte[] driverKey,
            GPS gps, DateTime dtTimeStamp)
            : this(uiUnitId, unitSessionNumber, messageType, buttonPressDuration, driverKeyType, driverKey,
                  gps.Latitude, gps.Longitude, gps.Speed, (short) gps.HeadingDecDeg, dtTimeStamp)
        {
        }

        // Preconditions: None
        public U2HPanicButtonMessage(uint uiUnitId, ushort unitSessionNumber, byte messageType, ushort buttonPressDuration,
            byte driverKeyType, byte[] driverKey,
            int latitude, int longitude, ushort speed, short heading, DateTime dtTimeStamp)
            : base(COMMAND, (short) UNIT_U2H_PANIC_BUTTON_MESSAGE_SIZE, uiUnitId, false)
        {
            // Field order here must match the parsing constructor below.
            this.AddField(new UnitMessageFieldUShort(SSN.Name, unitSessionNumber));
            this.AddField(new UnitMessageFieldByte(Fields.PanicButtonMessageType.Name, messageType));
            this.AddField(new UnitMessageFieldUShort(Duration.Name, buttonPressDuration));
            this.AddField(new UnitMessageFieldByte(Fields.DriverKeyType.Name, driverKeyType));
            this.AddField(new UnitMessageFieldBuffer(Fields.DriverKey, driverKey));
            this.AddField(new UnitMessageFieldInt(Fields.Latitude.Name, latitude));
            this.AddField(new UnitMessageFieldInt(Fields.Longitude.Name, longitude));
            this.AddField(new UnitMessageFieldUShort(Fields.Speed.Name, speed));
            // Integer division loses the odd degree, so 359 is sent as 179 and reads back as 358.
            // A negative heading or one of 512 or more wraps when cast to byte.
            this.AddField(new UnitMessageFieldByte(Fields.Heading.Name, (byte) (heading/HEADING_DIVIDER)));
            this.AddField(new UnixTimeStampField(dtTimeStamp));

            // Packs the fields into the byte buffer so the buffer matches the values right after
            // construction.
            FieldsToBuffer();
        }

        // Preconditions: None
        public U2HPanicButtonMessage(byte[] bytarPanicButtonMessage)
            : base(COMMAND, bytarPanicButtonMessage, false)
        {
            // Fields are created empty, in the same order as the packing constructor, and then
            // filled from the buffer by BufferToFields.
            this.AddField(new UnitMessageFieldUShort(SSN.Name));
            this.AddField(new UnitMessageFieldByte(Fields.PanicButtonMessageType.Name));
            this.AddField(new UnitMessageFieldUShort(Duration.Name));
            this.AddField(new UnitMessageFieldByte(Fields.DriverKeyType.Name));
            this.AddField(new UnitMessageFieldBuffer(Fields.DriverKey, null));
            this.AddField(new UnitMessageFieldInt(Fields.Latitude.Name));
            this.AddField(new UnitMessageFieldInt(Fields.Longitude.Name));
            this.AddField(new UnitMessageFieldUShort(Fields.Speed.Name));
            this.AddField(new UnitMessageFieldByte(Fields.Heading.Name));
            // The time stamp is named "TimeStamp" here, and the getters and XML code look it up by
            // that same name.
            this.AddField(new UnixTimeStampField("TimeStamp"));

            BufferToFields();
        }

        /// <summary>
        /// Gets the Unit Session SN.
        /// </summary>
        /// <value>The Unit Session SN. Packed as a USHORT.</value>
        public int UnitSessionSN
        {
            // Convert.ToInt32 widens the stored ushort. The setter truncates to ushort, so values
            // above 65535 wrap.
            get => Convert.ToInt32(this[SSN.Name].GetValue());
            private set
            {
                ((UnitMessageFieldUShort) this[SSN.Name]).SetValue((ushort) value);
                // Every setter repacks the whole buffer after each change, so assigning several
                // properties repacks once per property.
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Gets/Sets the Panic Button Message Type.
        /// </summary>
        /// <value>The Panic Button Message Type. Packed as a Byte.</value>
        public byte PanicButtonMessageType
        {
            get => (byte) this[Fields.PanicButtonMessageType.Name].GetValue();
            set
            {
                ((UnitMessageFieldByte) this[Fields.PanicButtonMessageType.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Gets/Sets the button press duration.
        /// </summary>
        /// <value>The Button Press Duration. Packed as a USHORT.</value>
        public ushort ButtonPressDuration
        {
            get => (ushort) this[Duration.Name].GetValue();
            set
            {
                ((UnitMessageFieldUShort) this[Duration.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Gets the Driver Key code of the driver that initiated the panic button.
        /// </summary>
        /// <value>The Driver Key as a hex string of 16 characters.</value>
        public string DriverKeyCode => BitConverter.ToUInt64(DriverKey, 0).ToString("X16");

        /// <summary>
        /// Gets/Sets the Driver Key type
        /// </summary>
        /// <value>The driver key type. Packed as a 1 byte.</value>
        public byte DriverKeyType
        {
            get => (byte) this[Fields.DriverKeyType.Name].GetValue();
            set
            {
                ((UnitMessageFieldByte) this[Fields.DriverKeyType.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Gets/Sets the driver key or iButton code. 
        /// </summary>
        /// <value>The driver key. Packed as a buffer.</value>
        public byte[] DriverKey
        {
            get => (byte[]) this[Fields.DriverKey.Name].GetValue();
            set
            {
                ((UnitMessageFieldBuffer) this[Fields.DriverKey.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Gets the Latitude.
        /// </summary>
        /// <value>The Latitude. Packed as a INT.</value>
        public int Latitude
        {
            get => (int) this[Fields.Latitude.Name].GetValue();
            private set
            {
                ((UnitMessageFieldInt) this[Fields.Latitude.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Gets the Longitude.
        /// </summary>
        /// <value>The Longitude. Packed as a INT.</value>
        public int Longitude
        {
            get => (int) this[Fields.Longitude.Name].GetValue();
            private set
            {
                ((UnitMessageFieldInt) this[Fields.Longitude.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Gets the speed.
        /// </summary>
        /// <value>The Speed. Packed as a USHORT.</value>
        public ushort Speed
        {
            get => (ushort) this[Fields.Speed.Name].GetValue();
            private set
            {
                ((UnitMessageFieldUShort) this[Fields.Speed.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Gets the heading
        /// Heading specified in units of 2 degrees.
        /// </summary>
        /// <value>The Heading. Packed as a BYTE.</value>
        public short Heading
        {
            // Multiplies back by 2, so the result is always even and lies in 0 to 510.
            get => (short) (HEADING_DIVIDER*(byte) this[Fields.Heading.Name].GetValue());
            private set
            {
                ((UnitMessageFieldByte) this[Fields.Heading.Name]).SetValue((byte) (value/HEADING_DIVIDER));
                FieldsToBuffer();
            }
        }


        /// <summary>
        /// Gets the GPS time stamp.
        /// </summary>
        /// <value>The GPS time stamp. Packed as an INT/UNIX timestamp.</value>
        public DateTime TimeStamp
        {
            get => (DateTime) this["TimeStamp"].GetValue();
            set
            {
                ((ITimeStampField) this["TimeStamp"]).SetDate(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is a valid time stamp.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is valid time stamp; otherwise, <c>false</c>.
        /// </value>
        public bool IsValidTimeStamp => ((ITimeStampField) this["TimeStamp"]).IsValid;

        /// <summary>
        /// Gets the actual size of the message.
        /// </summary>
        /// <value>The actual size of the message.</value>
        public override int ConstantSize => base.ConstantSize + UNIT_U2H_PANIC_BUTTON_MESSAGE_SIZE;

        #endregion

        #region IXmlSerializable Implementation

        /// <summary>
        /// Reads an object from its xml representation.
        /// </summary>
        /// <param name="reader">The XmlReader that contains the xml representation for the object.</param>
        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);

            // Moves to this message's own element, whose attributes hold the field values written
            // by WriteXml.
            reader.ReadToElement(COMMAND.Name);

            // Each setter repacks the buffer, so the buffer is current after every attribute. A
            // missing attribute makes Parse throw, and base64 decoding throws on a null attribute.
            UnitSessionSN = int.Parse(reader.GetAttribute(SSN.Name));
            PanicButtonMessageType = byte.Parse(reader.GetAttribute(Fields.PanicButtonMessageType.Name));
            ButtonPressDuration = ushort.Parse(reader.GetAttribute(Duration.Name));
            DriverKeyType = byte.Parse(reader.GetAttribute(Fields.DriverKeyType.Name));
            DriverKey = Convert.FromBase64String(reader.GetAttribute(Fields.DriverKey.Name));
            Latitude = int.Parse(reader.GetAttribute(Fields.Latitude.Name));
            Longitude = int.Parse(reader.GetAttribute(Fields.Longitude.Name));
            Speed = ushort.Parse(reader.GetAttribute(Fields.Speed.Name));
            // The XML holds full degrees, because WriteXml uses the doubled getter value.
            Heading = short.Parse(reader.GetAttribute(Fields.Heading.Name));
            // The text comes from DateTime.ToString in WriteXml and is parsed with the invariant
            // culture, so it reads back on any machine.
            TimeStamp = DateTime.Parse(reader.GetAttribute("TimeStamp"), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Converts an object into its xml representation.
        /// </summary>
        /// <param name="writer">The XmlWriter stream to which the object is serialized.
        /// </param>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);

            // Attribute names must stay in step with ReadXml.
            writer.WriteStartElement(COMMAND.Name);
            writer.WriteAttributeString(SSN.Name, UnitSessionSN.ToString());
            writer.WriteAttributeString(Fields.PanicButtonMessageType.Name, PanicButtonMessageType.ToString());
            writer.WriteAttributeString(Duration.Name, ButtonPressDuration.ToString());
            writer.WriteAttributeString(Fields.DriverKeyType.Name, DriverKeyType.ToString());
            // Convert.ToBase64String throws if DriverKey is null, for example in an instance built
            // by the parameterless constructor.
            writer.WriteAttributeString(Fields.DriverKey.Name, Convert.ToBase64String(DriverKey));
            writer.WriteAttributeString(Fields.Latitude.Name, Latitude.ToString());
            writer.WriteAttributeString(Fields.Longitude.Name, Longitude.ToString());
            writer.WriteAttributeString(Fields.Speed.Name, Speed.ToString());
            writer.WriteAttributeString(Fields.Heading.Name, Heading.ToString());
            writer.WriteAttributeString("TimeStamp", TimeStamp.ToString(CultureInfo.InvariantCulture));
            writer.WriteEndElement();
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="U2HPanicButtonMessage"/> is valid.
        /// </summary>
        /// <value><c>true</c> if valid; otherwise, <c>false</c>.</value>
        public override bool IsValid => base.IsValid && IsValidTimeStamp;

        #endregion
    }
}
