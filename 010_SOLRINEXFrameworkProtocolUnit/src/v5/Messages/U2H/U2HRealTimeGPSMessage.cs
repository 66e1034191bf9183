/*
 * Encodes and decodes the real-time GPS upstream message. Its payload has fixed-width fields:
 * session number, latitude and longitude as ints, speed and heading as single bytes, and a
 * four-byte Unix timestamp. Heading is halved on store so it fits one byte and doubled on read, so
 * odd values lose one unit. ToGPS and ToRMC rebuild a GPS value or an RMC sentence from the
 * decoded fields, and IsValid depends on the rebuilt GPS. XML stores each field as an attribute of
 * one element, and reading goes through private setters that re-encode the buffer.
 */
using System;
using System.Globalization;
using System.Xml;
using System.Xml.Serialization;
using SOLRINEX.Framework.Protocol.Base.Interface.Exceptions;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v5.Message;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;
using static SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields;
using SOLRINEX.Framework.Utils;
using SOLRINEX.Framework.Utils.Time;
using SOLRINEX.Framework.Protocol.Unit.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message.Field;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H
{
    public class U2HRealTimeGPSMessage : BaseU2HMessage, IU2HRealTimeGPSMessage
    {
        /// <summary>
        /// Heading scale: the stored byte is heading / 2 by integer division, and it reads back as
        /// byte * 2. For example, 359 is stored as 179 and reads back as 358; a byte can hold at
        /// most 255, so the highest decoded heading is 510.
        /// </summary>
        private const int HEADING_DIVIDER = 2;
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.RealTimeGPS.Command;
        /// <summary>
        /// One byte, the session number, both coordinates, speed, heading and four timestamp bytes.
        /// Every field has a fixed width, so no length is added in the encoding constructor.
        /// </summary>
        private static readonly int UNIT_U2H_GPS_MESSAGE_SIZE = 1 + SSN.Size + SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.Latitude.Size + SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.Longitude.Size + RTGPSSpeed.Size +
                                                                SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.Heading.Size + 4; //Timestamp

        /// <summary>
        /// All values are zero and the time is FastDateTime.Now.
        /// </summary>
        public U2HRealTimeGPSMessage()
            : this(0, 0, 0, 0, 0, 0, FastDateTime.Now)
        {
        }

        /// <summary>
        /// Takes latitude, longitude, speed and heading from a GPS value; HeadingDecDeg is cast to
        /// short before the main constructor halves it.
        /// </summary>
        public U2HRealTimeGPSMessage(uint uiUnitId, ushort unitSessionNumber, GPS gps, DateTime dtTimeStamp)
            : this(uiUnitId, unitSessionNumber, gps.Latitude, gps.Longitude, gps.Speed, (short)gps.HeadingDecDeg, dtTimeStamp)
        {
        }

        /// <summary>
        /// Speed is cast to a byte, so 300 would be stored as 44.
        /// </summary>
        public U2HRealTimeGPSMessage(uint uiUnitId, ushort unitSessionNumber, int latitude, int longitude, ushort speed, short heading, DateTime dtTimeStamp)
            : base(COMMAND, (short)UNIT_U2H_GPS_MESSAGE_SIZE, uiUnitId, false)
        {
            AddField(new UnitMessageFieldUShort(SSN.Name, unitSessionNumber));
            AddField(new UnitMessageFieldInt(SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.Latitude.Name, latitude));
            AddField(new UnitMessageFieldInt(SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.Longitude.Name, longitude));
            AddField(new UnitMessageFieldByte(RTGPSSpeed.Name, (byte)speed));
            // Stored halved; e.g. 180 is stored as 90.
            AddField(new UnitMessageFieldByte(SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.Heading.Name, (byte)(heading / HEADING_DIVIDER)));
            AddField(new UnixTimeStampField(dtTimeStamp));

            FieldsToBuffer();
        }

        /// <summary>
        /// Decoding constructor: adds empty fields in the encoding order, then fills them from the
        /// buffer.
        /// </summary>
        public U2HRealTimeGPSMessage(byte[] bytarGPSMessage)
            : base(COMMAND, bytarGPSMessage, false)
        {
            AddField(new UnitMessageFieldUShort(SSN.Name));
            AddField(new UnitMessageFieldInt(SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.Latitude.Name));
            AddField(new UnitMessageFieldInt(SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.Longitude.Name));
            AddField(new UnitMessageFieldByte(RTGPSSpeed.Name));
            AddField(new UnitMessageFieldByte(SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.Heading.Name));
            // Named "TimeStamp" because TimeStamp and IsValidTimeStamp look the field up by that
            // key.
            AddField(new UnixTimeStampField("TimeStamp"));

            BufferToFields();
        }

        public int UnitSessionSN
        {
            get { return Convert.ToInt32(this[SSN.Name].GetValue()); }
            private set
            {
                ((UnitMessageFieldUShort)this[SSN.Name]).SetValue((ushort)value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Raw signed value as encoded, with no scaling applied here.
        /// </summary>
        public int Latitude
        {
            get { return (int)this[SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.Latitude.Name].GetValue(); }
            private set
            {
                ((UnitMessageFieldInt)this[SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.Latitude.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public int Longitude
        {
            get { return (int)this[SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.Longitude.Name].GetValue(); }
            private set
            {
                ((UnitMessageFieldInt)this[SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.Longitude.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Raw byte as encoded; ToRMC converts it with SpeedUtils.SpeedKmHr.
        /// </summary>
        public byte Speed
        {
            get { return (byte)this[RTGPSSpeed.Name].GetValue(); }
            private set
            {
                ((UnitMessageFieldByte)this[RTGPSSpeed.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Doubles the stored byte, so byte 90 gives 180. The setter halves again, so assigning 181
        /// reads back as 180.
        /// </summary>
        public Int16 Heading
        {
            get { return (short)((byte)this[SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.Heading.Name].GetValue() * HEADING_DIVIDER); }
            private set
            {
                ((UnitMessageFieldByte)this[SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.Heading.Name]).SetValue((byte)(value / HEADING_DIVIDER));
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Builds the RMC string again on every read.
        /// </summary>
        public string GPSRMC
        {
            get
            {
                return ToRMC();
            }
        }

        /// <summary>
        /// The setter writes through ITimeStampField.SetDate and then re-encodes the buffer.
        /// </summary>
        public DateTime TimeStamp
        {
            get { return (DateTime)this["TimeStamp"].GetValue(); }
            set
            {
                ((ITimeStampField)this["TimeStamp"]).SetDate(value);
                FieldsToBuffer();
            }
        }

        public bool IsValidTimeStamp
        {
            get { return ((ITimeStampField)this["TimeStamp"]).IsValid; }
        }

        public override int ConstantSize
        {
            get
            {
                return base.ConstantSize + UNIT_U2H_GPS_MESSAGE_SIZE;
            }
        }

        /// <summary>
        /// Parses attributes in the order WriteXml writes them. Heading goes through the halving
        /// setter, and Byte.Parse throws for speeds above 255 or for missing attributes.
        /// </summary>
        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(COMMAND.Name);

            UnitSessionSN = Int32.Parse(reader.GetAttribute(SSN.Name));
            Latitude = Int32.Parse(reader.GetAttribute(SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.Latitude.Name));
            Longitude = Int32.Parse(reader.GetAttribute(SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.Longitude.Name));
            Speed = Byte.Parse(reader.GetAttribute(RTGPSSpeed.Name));
            Heading = Int16.Parse(reader.GetAttribute(SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.Heading.Name));
            string timeStamp = reader.GetAttribute("TimeStamp");
            DateTime dtTimeStamp;
            // First tries the exact round-trip format with invariant culture and RoundtripKind, so
            // the DateTimeKind survives.
            if (!DateTime.TryParseExact(timeStamp, "o", CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out dtTimeStamp))
                dtTimeStamp = DateTime.Parse(timeStamp);
            TimeStamp = dtTimeStamp;
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);

            writer.WriteStartElement(COMMAND.Name);
            writer.WriteAttributeString(SSN.Name, UnitSessionSN.ToString());
            writer.WriteAttributeString(SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.Latitude.Name, Latitude.ToString());
            writer.WriteAttributeString(SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.Longitude.Name, Longitude.ToString());
            writer.WriteAttributeString(RTGPSSpeed.Name, Speed.ToString());
            writer.WriteAttributeString(SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.Heading.Name, Heading.ToString());
            // Written in the culture-independent round-trip format; older culture-formatted
            // values are still read with DateTime.Parse.
            writer.WriteAttributeString("TimeStamp", TimeStamp.ToString("o", CultureInfo.InvariantCulture));

            writer.WriteEndElement();
        }

        /// <summary>
        /// The base checks must pass, the timestamp field must be valid, and the GPS rebuilt by
        /// ToGPS must report itself valid.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                return base.IsValid
                        && IsValidTimeStamp
                        && ToGPS().IsValid;
            }
        }

        /// <summary>
        /// Builds the GPS value from the decoded fields with status OK; heading is multiplied by
        /// 100 before the UInt16 cast, e.g. 180 becomes 18000.
        /// </summary>
        public GPS ToGPS()
        {
            return new GPS
                (Speed,
                (UInt16)(Heading * 100),
                Latitude,
                Longitude,
                GPSStatus.OK);
        }

        /// <summary>
        /// Passes the raw coordinates, the speed converted by SpeedUtils.SpeedKmHr, the doubled
        /// heading and the status character 'A' to GPS.ToRMCFormat.
        /// </summary>
        private string ToRMC()
        {
            return GPS.ToRMCFormat(Latitude,
                                    Longitude,
                                    SpeedUtils.SpeedKmHr(Speed),
                                    (double)Heading,
                                    'A');
        }
    }
}
