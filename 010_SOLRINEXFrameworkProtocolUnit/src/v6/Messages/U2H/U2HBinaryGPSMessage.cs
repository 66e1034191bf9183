/*
 * Builds and parses the BinaryGPS U2H message, which carries a session number, latitude,
 * longitude, speed, a one-byte heading and a UnixTimeStampField. The send constructors pack these
 * values with FieldsToBuffer. The byte constructor registers the same fields in the same order and
 * unpacks them with BufferToFields, and each private setter repacks after a change. Heading is
 * halved into its byte on the way in and doubled on the way out. ToGPS and GPSRMC turn the decoded
 * values into a GPS object or an RMC string, and IsValid also requires that GPS object to be
 * valid.
 */
using System;
using System.Globalization;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v6.Message;
using SOLRINEX.Framework.Protocol.Unit.v6.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;
using SOLRINEX.Framework.Utils;
using SOLRINEX.Framework.Utils.Time;

namespace SOLRINEX.Framework.Protocol.Unit.v6.Messages.U2H
{
    public class U2HBinaryGPSMessage :
        BaseU2HMessage, IU2HBinaryGPSMessage
    {
        #region Definitions

        /// <summary>
        /// Lets a heading fit in one byte: stored values 0 to 255 stand for 0 to 510, so odd
        /// headings lose one, e.g. 271 is stored as 135 and reads back as 270.
        /// </summary>
        private const int HEADING_DIVIDER = 2;

        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.BinaryGPS.Command;

        /// <summary>
        /// Serves both as the payload length the send constructor hands to the base and as this
        /// class's part of ConstantSize.
        /// </summary>
        private static readonly int UNIT_U2H_GPS_MESSAGE_SIZE =
                           1 +
                           Fields.SSN.Size +
                           Fields.Latitude.Size +
                           Fields.Longitude.Size +
                           Fields.Speed.Size +
                           Fields.Heading.Size +
                           4; // TimeStamp

        #endregion Definitions

        #region Constructors

        /// <summary>
        /// With no arguments every value is zero and the timestamp is FastDateTime.Now.
        /// </summary>
        public U2HBinaryGPSMessage()
            : this(0, 0, 0, 0, 0, 0, FastDateTime.Now)
        {
        }

        /// <summary>
        /// Constructor aimed at multi versioned GPS message used in conjunction with the application
        /// logic. Always provide decoded values instead of hard coding constructs around this
        /// version as the base message looks to format.
        /// </summary>
        /// <param name="uiUnitId"></param>
        /// <param name="gps"></param>
        /// <param name="sessionNumber"></param>
        /// <param name="dtTimeStamp"></param>
        public U2HBinaryGPSMessage(uint uiUnitId, ushort sessionNumber, GPS gps, DateTime dtTimeStamp)
            : this(
                      uiUnitId,
                      sessionNumber,
                      gps.Latitude,
                      gps.Longitude,
                      gps.Speed,
                      (short)gps.HeadingDecDeg,
                      dtTimeStamp)
        {
        }

        public U2HBinaryGPSMessage(uint uiUnitId, ushort sessionNumber, int latitude, int longitude, ushort speed, short heading, DateTime dtTimeStamp)
            : base(
                      COMMAND,
                      (short)UNIT_U2H_GPS_MESSAGE_SIZE,
                      uiUnitId
                )
        {
            AddField(new UnitMessageFieldUShort(Fields.SSN.Name, sessionNumber));
            AddField(new UnitMessageFieldInt(Fields.Latitude.Name, latitude));
            AddField(new UnitMessageFieldInt(Fields.Longitude.Name, longitude));
            AddField(new UnitMessageFieldUShort(Fields.Speed.Name, speed));
            // Integer division truncates toward zero and the byte cast keeps only the low eight
            // bits, so only headings from 0 to 511 come back within one; -10 becomes 251 and reads
            // back as 502.
            AddField(new UnitMessageFieldByte(Fields.Heading.Name, (byte)(heading / HEADING_DIVIDER)));
            AddField(new UnixTimeStampField(dtTimeStamp));

            FieldsToBuffer();
        }

        public U2HBinaryGPSMessage(byte[] bytarGPSMessage)
            : base(
                      COMMAND,
                      bytarGPSMessage
                )
        {
            AddField(new UnitMessageFieldUShort(Fields.SSN.Name));
            AddField(new UnitMessageFieldInt(Fields.Latitude.Name));
            AddField(new UnitMessageFieldInt(Fields.Longitude.Name));
            AddField(new UnitMessageFieldUShort(Fields.Speed.Name));
            AddField(new UnitMessageFieldByte(Fields.Heading.Name));
            // Register in the same order as the send constructor, since both describe the same
            // buffer; "TimeStamp" is the key the TimeStamp property reads.
            AddField(new UnixTimeStampField("TimeStamp"));

            BufferToFields();
        }

        #endregion Constructors

        #region Properties

        public int UnitSessionSN
        {
            // The field holds a ushort that the getter widens to int; the setter casts back, so
            // 70000 would be stored as 4464.
            get { return Convert.ToInt32(this[Fields.SSN.Name].GetValue()); }
            private set
            {
                ((UnitMessageFieldUShort)this[Fields.SSN.Name]).SetValue((ushort)value);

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
            // Doubles the stored byte, so the result is always even and at most 510.
            get { return (short)(HEADING_DIVIDER * (byte)this[Fields.Heading.Name].GetValue()); }
            private set
            {
                ((UnitMessageFieldByte)this[Fields.Heading.Name]).SetValue((byte)(value / HEADING_DIVIDER));

                FieldsToBuffer();
            }
        }

        /// <summary>
        /// GPSRMC RMC formatted GPS string.
        /// </summary>
        public string GPSRMC
        {
            // Recomputed on every read from the current field values.
            get { return ToRMC(); }
        }

        public DateTime TimeStamp
        {
            get { return (DateTime)this["TimeStamp"].GetValue(); }
            // Goes through ITimeStampField.SetDate rather than the field's SetValue, then repacks
            // the buffer.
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

        #endregion Properties

        #region Functions

        public override int ConstantSize { get { return base.ConstantSize + UNIT_U2H_GPS_MESSAGE_SIZE; } }

        public override void ReadXml(System.Xml.XmlReader reader)
        {
            base.ReadXml(reader);

            reader.ReadToElement(COMMAND.Name);

            UnitSessionSN = int.Parse(reader.GetAttribute(Fields.SSN.Name));
            Latitude = int.Parse(reader.GetAttribute(Fields.Latitude.Name));
            Longitude = int.Parse(reader.GetAttribute(Fields.Longitude.Name));
            Speed = ushort.Parse(reader.GetAttribute(Fields.Speed.Name));
            // The XML holds the decoded heading, so the setter halves it again; an even value such
            // as 270 round-trips exactly.
            Heading = short.Parse(reader.GetAttribute(Fields.Heading.Name));
            // Parsed with the invariant culture to match WriteXml, so the text reads back the same
            // under any current culture.
            TimeStamp = DateTime.Parse(reader.GetAttribute("TimeStamp"), CultureInfo.InvariantCulture);
        }

        public override void WriteXml(System.Xml.XmlWriter writer)
        {
            base.WriteXml(writer);

            writer.WriteStartElement(COMMAND.Name);

            writer.WriteAttributeString(Fields.SSN.Name, UnitSessionSN.ToString());
            writer.WriteAttributeString(Fields.Latitude.Name, Latitude.ToString());
            writer.WriteAttributeString(Fields.Longitude.Name, Longitude.ToString());
            writer.WriteAttributeString(Fields.Speed.Name, Speed.ToString());
            writer.WriteAttributeString(Fields.Heading.Name, Heading.ToString());
            // ToString with the invariant culture uses the general date format, which carries
            // whole seconds but no fraction.
            writer.WriteAttributeString("TimeStamp", TimeStamp.ToString(CultureInfo.InvariantCulture));

            writer.WriteEndElement();
        }

        public override bool IsValid
        {
            get
            {
                // All three must hold: the base checks, a valid timestamp field, and a GPS object
                // built from the decoded values that passes its own IsValid.
                return base.IsValid && IsValidTimeStamp && ToGPS().IsValid;
            }
        }

        public GPS ToGPS()
        {
            // Passes speed unchanged, the decoded heading times 100 (the largest, 510, gives
            // 51000, which fits a ushort) and the raw coordinates, with status OK and no error.
            return new GPS(Speed, (ushort)(Heading * 100), Latitude, Longitude, GPSStatus.OK, GPSError.NONE);
        }

        private string ToRMC()
        {
            // Speed is converted by SpeedUtils.SpeedKmHr before formatting, while the coordinates
            // and decoded heading go in as stored, with 'A' as the status character.
            return GPS.ToRMCFormat(Latitude, Longitude, SpeedUtils.SpeedKmHr(Speed), Heading, 'A');
        }

        #endregion Functions
    }
}
