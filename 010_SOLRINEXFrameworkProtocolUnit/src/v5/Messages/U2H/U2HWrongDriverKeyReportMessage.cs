/*
 * Models a unit-to-host report of a wrong driver key: a session number, a drivers database
 * version, the key type and raw key bytes, a GPS position with speed and heading, and a Unix-style
 * timestamp field. The value constructors register the fields and write them to the base message's
 * byte buffer. The byte constructor registers the same fields empty and decodes the received bytes
 * into them. Each property setter updates its field and then calls FieldsToBuffer, so the bytes
 * follow every change. Heading is kept in one byte at half resolution, and the XML form stores
 * whole degrees, a base64 key and a round-trip timestamp string.
 */
using System;
using System.Globalization;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using SOLRINEX.Framework.Protocol.Base.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v5.Message;
using BaseU2HMessage = SOLRINEX.Framework.Protocol.Unit.v5.Message.BaseU2HMessage;
using AbstractMessageField = SOLRINEX.Framework.Protocol.Base.Message.Field.AbstractMessageField;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;
using UnitMessageFieldBuffer = SOLRINEX.Framework.Protocol.Unit.Message.Field.UnitMessageFieldBuffer;
using Fields = SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields;
using IBaseUnitCommand = SOLRINEX.Framework.Protocol.Unit.Interface.Commands.IBaseUnitCommand;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message.Field;
using SOLRINEX.Framework.Utils;
using SOLRINEX.Framework.Utils.Time;
using SOLRINEX.Framework.Protocol.Unit.Message.Field;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H
{
    public class U2HWrongDriverKeyReportMessage : BaseU2HMessage, IU2HWrongDriverKeyReport
    {
        #region MessageConstants

        /// <summary>
        /// Command identity shared by all instances; passed to the base constructors and used as
        /// the XML element name.
        /// </summary>
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.WrongDriverKeyReport.Command;

        /// <summary>
        /// Heading is stored as degrees divided by two so it fits in one byte; values up to 510
        /// survive, and an odd heading loses one degree, e.g. 359 is stored as 179 and read back as
        /// 358.
        /// </summary>
        private const int HEADING_DIVIDER = 2;
        /// <summary>
        /// One byte, the sizes of eight Fields entries and a constant 4; the UnixTimeStampField is
        /// the only registered field not sized by a Fields entry.
        /// </summary>
        private static readonly int UNIT_U2H_WRONG_DRIVER_KEY_REPORT_MESSAGE_SIZE = 1 + Fields.SSN.Size + Fields.DriversDbVersion.Size + Fields.DriverKeyType.Size + Fields.DriverKey.Size
                                                            + Fields.Latitude.Size + Fields.Longitude.Size + Fields.Speed.Size + Fields.Heading.Size + 4;
        #endregion

        #region PublicProperties
        /// <summary>
        /// Stored as a ushort, so the unchecked cast in the setter wraps values outside 0..65535.
        /// </summary>
        public int UnitSessionSN
        {
            get { return Convert.ToInt32(this[Fields.SSN.Name].GetValue()); }
            private set
            {
                ((UnitMessageFieldUShort)this[Fields.SSN.Name]).SetValue((ushort)value);
                FieldsToBuffer();
            }
        }

        public ushort DriversDbVersion
        {
            get { return Convert.ToUInt16(this[Fields.DriversDbVersion.Name].GetValue()); }
            private set
            {
                ((UnitMessageFieldUShort)this[Fields.DriversDbVersion.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Reads the first eight key bytes as a UInt64 in the platform's byte order and formats it
        /// as 16 uppercase hex digits. On a little-endian machine a key starting 01 followed by
        /// seven zero bytes gives 0000000000000001. A key shorter than eight bytes makes
        /// BitConverter throw.
        /// </summary>
        public string WrongDriverKeyCode
        {
            get { return BitConverter.ToUInt64(WrongDriverKey, 0).ToString("X16"); }
        }

        /// <summary>
        /// Unlike most properties here the setter is public, and it still rebuilds the buffer on
        /// every assignment.
        /// </summary>
        public byte WrongDriverKeyDeviceType
        {
            get { return (byte)this[Fields.DriverKeyType.Name].GetValue(); }
            set
            {
                ((UnitMessageFieldByte)this[Fields.DriverKeyType.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// The setter reaches SetValue through the buffer field's AbstractMessageField base and
        /// then rebuilds the buffer.
        /// </summary>
        public byte[] WrongDriverKey
        {
            get { return (byte[])this[Fields.DriverKey.Name].GetValue(); }
            set
            {
                ((AbstractMessageField)(UnitMessageFieldBuffer)this[Fields.DriverKey.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public int Latitude
        {
            get { return (int)this[Fields.Latitude.Name].GetValue(); }
            private set
            {
                ((UnitMessageFieldInt)this[Fields.Latitude.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public int Longitude
        {
            get { return (int)this[Fields.Longitude.Name].GetValue(); }
            private set
            {
                ((UnitMessageFieldInt)this[Fields.Longitude.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public ushort Speed
        {
            get { return (ushort)this[Fields.Speed.Name].GetValue(); }
            private set
            {
                ((UnitMessageFieldUShort)this[Fields.Speed.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public short Heading
        {
            // The stored byte is doubled on the way out, e.g. a stored 45 reads as 90 degrees.
            get { return (short)(HEADING_DIVIDER * (byte)this[Fields.Heading.Name].GetValue()); }
            private set
            {
                ((UnitMessageFieldByte)this[Fields.Heading.Name]).SetValue((byte)(value / HEADING_DIVIDER));
                FieldsToBuffer();
            }
        }


        /// <summary>
        /// The timestamp field is looked up by the literal name TimeStamp rather than through a
        /// Fields entry; the setter goes through ITimeStampField.SetDate and then refreshes the
        /// buffer.
        /// </summary>
        public DateTime TimeStamp
        {
            get { return (DateTime) this["TimeStamp"].GetValue(); }
            set
            {
                ((ITimeStampField) this["TimeStamp"]).SetDate(value);
                FieldsToBuffer();
            }
        }

        public bool IsValidTimeStamp
        {
            get { return ((ITimeStampField)this["TimeStamp"]).IsValid; }
        }


        /// <summary>
        /// Adds this message's payload length to whatever fixed size the base message reports.
        /// </summary>
        public override int ConstantSize
        {
            get
            {
                return base.ConstantSize + UNIT_U2H_WRONG_DRIVER_KEY_REPORT_MESSAGE_SIZE;
            }
        }

        #endregion
        #region Construction /  Destruction / Cloning

        /// <summary>
        /// Passes a null key, zero position and the current time from FastDateTime; ReadXml can
        /// fill the remaining values afterwards.
        /// </summary>
        public U2HWrongDriverKeyReportMessage()
            : this(0, default(ushort), default(ushort), default(byte), default(byte[]), default(int), default(int), default(ushort), default(short), FastDateTime.Now)
        {
        }

        /// <summary>
        /// Unpacks the GPS value; HeadingDecDeg is cast to short, which drops any fraction before
        /// the halving in the main constructor.
        /// </summary>
        public U2HWrongDriverKeyReportMessage(uint uiUnitId, ushort unitSessionNumber, ushort driversDbVersion, byte wrongDriverKeyType, byte[] driverKey, GPS gps, DateTime dtTimeStamp)
            : this(uiUnitId, unitSessionNumber, driversDbVersion, wrongDriverKeyType, driverKey, gps.Latitude, gps.Longitude, gps.Speed, (short)gps.HeadingDecDeg, dtTimeStamp)
        {
            
        }

        public U2HWrongDriverKeyReportMessage(uint uiUnitId, ushort unitSessionNumber, ushort driversDbVersion, byte wrongDriverKeyType, byte[] driverKey,
            int latitude, int longitude, ushort speed, short heading, DateTime dtTimeStamp)
            : base(COMMAND, (short)UNIT_U2H_WRONG_DRIVER_KEY_REPORT_MESSAGE_SIZE, uiUnitId, false)
        {
            // Registration order matches the byte constructor field for field; keep both lists
            // identical so the encoded and decoded layouts agree.
            AddField(new UnitMessageFieldUShort(Fields.SSN.Name, unitSessionNumber));
            AddField(new UnitMessageFieldUShort(Fields.DriversDbVersion.Name, driversDbVersion));
            AddField(new UnitMessageFieldByte(Fields.DriverKeyType.Name, wrongDriverKeyType));
            // The key field is built from the whole Fields.DriverKey descriptor rather than from
            // its name alone.
            AddField(new UnitMessageFieldBuffer(Fields.DriverKey, driverKey));
            AddField(new UnitMessageFieldInt(Fields.Latitude.Name, latitude));
            AddField(new UnitMessageFieldInt(Fields.Longitude.Name, longitude));
            AddField(new UnitMessageFieldUShort(Fields.Speed.Name, speed));
            // The heading is halved here directly instead of through the Heading setter, which
            // halves the same way.
            AddField(new UnitMessageFieldByte(Fields.Heading.Name, (byte)(heading / HEADING_DIVIDER)));
            AddField(new UnixTimeStampField(dtTimeStamp));
            FieldsToBuffer();
        }

        public U2HWrongDriverKeyReportMessage(byte[] bytarrWrongDriverKeyReportMessage)
            : base(COMMAND, bytarrWrongDriverKeyReportMessage, false)
        {
            AddField(new UnitMessageFieldUShort(Fields.SSN.Name));
            AddField(new UnitMessageFieldUShort(Fields.DriversDbVersion.Name));
            AddField(new UnitMessageFieldByte(Fields.DriverKeyType.Name));
            AddField(new UnitMessageFieldBuffer(Fields.DriverKey, null));
            AddField(new UnitMessageFieldInt(Fields.Latitude.Name));
            AddField(new UnitMessageFieldInt(Fields.Longitude.Name));
            AddField(new UnitMessageFieldUShort(Fields.Speed.Name));
            AddField(new UnitMessageFieldByte(Fields.Heading.Name));
            // Named explicitly so the TimeStamp property's lookup by that name finds it once
            // decoding is done.
            AddField(new UnixTimeStampField("TimeStamp"));
            // Decodes only after the timestamp field, the last one, is registered.
            BufferToFields();
        }
        #endregion

        #region IXmlSerializable

        /// <summary>
        /// Heading is read as whole degrees and halved again by its setter, and the key is decoded
        /// from base64; each setter rebuilds the buffer, and a missing attribute throws once
        /// parsing reaches it.
        /// </summary>
        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);

            reader.ReadToElement(COMMAND.Name);

            UnitSessionSN = int.Parse(reader.GetAttribute(Fields.SSN.Name));
            DriversDbVersion = ushort.Parse(reader.GetAttribute(Fields.DriversDbVersion.Name));
            WrongDriverKeyDeviceType = byte.Parse(reader.GetAttribute(Fields.DriverKeyType.Name));
            WrongDriverKey = Convert.FromBase64String(reader.GetAttribute(Fields.DriverKey.Name));
            Latitude = int.Parse(reader.GetAttribute(Fields.Latitude.Name));
            Longitude = int.Parse(reader.GetAttribute(Fields.Longitude.Name));
            Speed = ushort.Parse(reader.GetAttribute(Fields.Speed.Name));
            Heading = short.Parse(reader.GetAttribute(Fields.Heading.Name));
            // The timestamp is written in the round-trip format under the invariant culture; older
            // data written under the current culture is still parsed with DateTime.Parse.
            string timeStampText = reader.GetAttribute("TimeStamp");
            DateTime parsedTimeStamp;
            TimeStamp = DateTime.TryParseExact(timeStampText, "o", CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out parsedTimeStamp)
                ? parsedTimeStamp
                : DateTime.Parse(timeStampText);
        }

        /// <summary>
        /// Heading is written as the doubled stored value, so reading it back halves it to the same
        /// byte; the timestamp uses the invariant round-trip format that ReadXml tries first.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);

            writer.WriteStartElement(COMMAND.Name);

            writer.WriteAttributeString(Fields.SSN.Name, UnitSessionSN.ToString());
            writer.WriteAttributeString(Fields.DriversDbVersion.Name, DriversDbVersion.ToString());
            writer.WriteAttributeString(Fields.DriverKeyType.Name, WrongDriverKeyDeviceType.ToString());
            writer.WriteAttributeString(Fields.DriverKey.Name, Convert.ToBase64String(WrongDriverKey));
            writer.WriteAttributeString(Fields.Latitude.Name, Latitude.ToString());
            writer.WriteAttributeString(Fields.Longitude.Name, Longitude.ToString());
            writer.WriteAttributeString(Fields.Speed.Name, Speed.ToString());
            writer.WriteAttributeString(Fields.Heading.Name, Heading.ToString());
            writer.WriteAttributeString("TimeStamp", TimeStamp.ToString("o", CultureInfo.InvariantCulture));

            writer.WriteEndElement();
        }

        /// <summary>
        /// The message is reported invalid whenever the timestamp field reports itself invalid,
        /// even if the base checks pass.
        /// </summary>
        public override bool IsValid => base.IsValid && IsValidTimeStamp;
        #endregion
    }
}
