using System;

using System.Globalization;
using System.Xml;

using SOLRINEX.Framework.Protocol.Base.Serialization;

using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;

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
    /// Video-record-button message sent from a unit to the host. It has the same layout as the
    /// panic-button message but without the message type and duration fields. The field order in
    /// both constructors defines the byte layout and must match.
    /// </summary>
    public class U2HVideoRecordButtonMessage : BaseU2HMessage, IU2HVideoRecordButtonMessage
    {
        #region Constructors And Properties

        /// <summary>
        /// Heading is sent as one byte in 2-degree steps, covering 0 to 359 degrees in 0 to 179.
        /// </summary>
        private const int HEADING_DIVIDER = 2;

        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.VideoRecordButton.Command;
        /// <summary>
        /// Payload size given to the base class. The 1 and the trailing 4 (the Unix time stamp) sit
        /// outside the field sizes, and the sum must change whenever a field is added or removed.
        /// </summary>
        private static readonly int UNIT_U2H_VIDEO_RECORD_BUTTON_MESSAGE_SIZE =
            1 + SSN.Size + // session id
            Fields.DriverKeyType.Size +
            Fields.DriverKey.Size +
            Fields.Latitude.Size +
            Fields.Longitude.Size +
            Fields.Speed.Size +
            Fields.Heading.Size + 4; // time stamp

        /// <summary>
        /// Zeroed message with a null driver key and the current time, meant to be filled in by
        /// ReadXml.
        /// </summary>
        public U2HVideoRecordButtonMessage() : this(0, 0, 0, null, 0, 0, 0, 0, FastDateTime.Now)
        {
        }

        /// <summary>
        /// The fraction of the decimal heading is dropped by the short cast.
        /// </summary>
        public U2HVideoRecordButtonMessage(uint uiUnitId, ushort unitSessionNumber,
            byte driverKeyType, byte[] driverKey,
            GPS gps, DateTime dtTimeStamp)
            : this(uiUnitId, unitSessionNumber, driverKeyType, driverKey,
                  gps.Latitude, gps.Longitude, gps.Speed, (short) gps.HeadingDecDeg, dtTimeStamp)
        {
        }

        // Preconditions: None
        public U2HVideoRecordButtonMessage(uint uiUnitId, ushort unitSessionNumber,
            byte driverKeyType, byte[] driverKey,
            int latitude, int longitude, ushort speed, short heading, DateTime dtTimeStamp)
            : base(COMMAND, (short) UNIT_U2H_VIDEO_RECORD_BUTTON_MESSAGE_SIZE, uiUnitId, false)
        {
            this.AddField(new UnitMessageFieldUShort(SSN.Name, unitSessionNumber));
            this.AddField(new UnitMessageFieldByte(Fields.DriverKeyType.Name, driverKeyType));
            this.AddField(new UnitMessageFieldBuffer(Fields.DriverKey, driverKey));
            this.AddField(new UnitMessageFieldInt(Fields.Latitude.Name, latitude));
            this.AddField(new UnitMessageFieldInt(Fields.Longitude.Name, longitude));
            this.AddField(new UnitMessageFieldUShort(Fields.Speed.Name, speed));
            // An odd heading loses one degree, so 181 becomes 90 and reads back as 180. Values
            // outside 0 to 511 wrap in the byte cast.
            this.AddField(new UnitMessageFieldByte(Fields.Heading.Name, (byte) (heading/HEADING_DIVIDER)));
            this.AddField(new UnixTimeStampField(dtTimeStamp));

            // Packs the fields so the buffer reflects the constructor arguments.
            FieldsToBuffer();
        }

        // Preconditions: None
        public U2HVideoRecordButtonMessage(byte[] bytarVideoRecordButtonMessage)
            : base(COMMAND, bytarVideoRecordButtonMessage, false)
        {
            // Same order as the packing constructor, and BufferToFields reads the fields in this
            // order.
            this.AddField(new UnitMessageFieldUShort(SSN.Name));
            this.AddField(new UnitMessageFieldByte(Fields.DriverKeyType.Name));
            this.AddField(new UnitMessageFieldBuffer(Fields.DriverKey, null));
            this.AddField(new UnitMessageFieldInt(Fields.Latitude.Name));
            this.AddField(new UnitMessageFieldInt(Fields.Longitude.Name));
            this.AddField(new UnitMessageFieldUShort(Fields.Speed.Name));
            this.AddField(new UnitMessageFieldByte(Fields.Heading.Name));
            this.AddField(new UnixTimeStampField("TimeStamp"));

            BufferToFields();
        }

        /// <summary>
        /// Gets the Unit Session SN.
        /// </summary>
        /// <value>The Unit Session SN. Packed as a USHORT.</value>
        public int UnitSessionSN
        {
            // Setter truncates to ushort, so larger values wrap.
            get => Convert.ToInt32(this[SSN.Name].GetValue());
            private set
            {
                ((UnitMessageFieldUShort) this[SSN.Name]).SetValue((ushort) value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Gets the Driver Key code of the driver that pressed the video record button.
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
            // Doubles the stored byte, so the result is even and between 0 and 510.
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
        public override int ConstantSize => base.ConstantSize + UNIT_U2H_VIDEO_RECORD_BUTTON_MESSAGE_SIZE;

        #endregion

        #region IXmlSerializable Implementation

        /// <summary>
        /// Reads an object from its xml representation.
        /// </summary>
        /// <param name="reader">The XmlReader that contains the xml representation for the object.</param>
        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);

            reader.ReadToElement(COMMAND.Name);

            // Each assignment repacks the buffer. A missing attribute makes the parse throw.
            UnitSessionSN = int.Parse(reader.GetAttribute(SSN.Name));
            DriverKeyType = byte.Parse(reader.GetAttribute(Fields.DriverKeyType.Name));
            DriverKey = Convert.FromBase64String(reader.GetAttribute(Fields.DriverKey.Name));
            Latitude = int.Parse(reader.GetAttribute(Fields.Latitude.Name));
            Longitude = int.Parse(reader.GetAttribute(Fields.Longitude.Name));
            Speed = ushort.Parse(reader.GetAttribute(Fields.Speed.Name));
            Heading = short.Parse(reader.GetAttribute(Fields.Heading.Name));
            // Parsed with the invariant culture, as WriteXml writes it, so it reads back on any machine.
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

            writer.WriteStartElement(COMMAND.Name);
            writer.WriteAttributeString(SSN.Name, UnitSessionSN.ToString());
            writer.WriteAttributeString(Fields.DriverKeyType.Name, DriverKeyType.ToString());
            // Throws if DriverKey is null.
            writer.WriteAttributeString(Fields.DriverKey.Name, Convert.ToBase64String(DriverKey));
            writer.WriteAttributeString(Fields.Latitude.Name, Latitude.ToString());
            writer.WriteAttributeString(Fields.Longitude.Name, Longitude.ToString());
            writer.WriteAttributeString(Fields.Speed.Name, Speed.ToString());
            writer.WriteAttributeString(Fields.Heading.Name, Heading.ToString());
            writer.WriteAttributeString("TimeStamp", TimeStamp.ToString(CultureInfo.InvariantCulture));
            writer.WriteEndElement();
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="U2HVideoRecordButtonMessage"/> is valid.
        /// </summary>
        /// <value><c>true</c> if valid; otherwise, <c>false</c>.</value>
        public override bool IsValid => base.IsValid && IsValidTimeStamp;

        #endregion
    }
}
