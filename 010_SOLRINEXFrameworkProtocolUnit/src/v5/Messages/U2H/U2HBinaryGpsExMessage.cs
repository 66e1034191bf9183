using System;
using System.Globalization;
using System.Xml;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v5.Message;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;
using SOLRINEX.Framework.Utils;
using SOLRINEX.Framework.Utils.Time;
using SOLRINEX.Framework.Protocol.Unit.Message.Field;
namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H
{
    /// <summary>
    /// Represents an extended binary GPS message.
    /// </summary>
    public class U2HBinaryGpsExMessage : BaseU2HMessage, IU2HBinaryGpsExMessage
    {
        /// <summary>
        /// Unlike the install message, the base length here comes from the locally computed size
        /// rather than COMMAND.DataLength.
        /// </summary>
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.BinaryGPSEx.Command;
        /// <summary>
        /// Payload byte count. The leading 1 and the trailing 4 are bytes beyond the named fields,
        /// and the 4 lines up with the width of a Unix-time stamp.
        /// </summary>
        private static readonly int UNIT_U2H_GPS_EX_MESSAGE_SIZE = 1 +
                                                                   Fields.SSN.Size +
                                                                   Fields.Latitude.Size +
                                                                   Fields.Longitude.Size +
                                                                   Fields.Speed.Size +
                                                                   Fields.Heading.Size +
                                                                   Fields.Distance.Size +
                                                                   Fields.NumGpsSats.Size +
                                                                   Fields.GpsHdop.Size +
                                                                   4;
        /// <summary>
        /// Heading is sent in one byte as degrees/2. For example 359 is stored as 179 and read back
        /// as 358, so odd headings lose 1 degree and the range 0..510 fits.
        /// </summary>
        const int HEADING_DIVIDER = 2;

        #region Public Properties
        #region ID

        /// <summary>
        /// Gets a device SN.
        /// </summary>
        /// <value>
        /// The device session sn.
        /// </value>
        public int UnitSessionSN
        {
            // Convert.ToInt32 widens the stored unsigned 16-bit session number. The setter
            // truncates with a (UInt16) cast, so for example 70000 wraps to 4464.
            get { return Convert.ToInt32(this[Fields.SSN.Name].GetValue()); }
            private set
            {
                ((UnitMessageFieldUShort)this[Fields.SSN.Name]).SetValue((UInt16)value);
                FieldsToBuffer();
            }
        }

        #endregion

        #region Location

        /// <summary>
        /// Gets Latitude
        /// </summary>
        /// <value>
        /// The latitude.
        /// </value>
        public int Latitude
        {
            // Raw signed integer coordinate with no scaling here. ToGPS and ToRMC pass it on
            // unchanged.
            get { return (int)this[Fields.Latitude.Name].GetValue(); }
            private set
            {
                ((UnitMessageFieldInt)this[Fields.Latitude.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Gets Longitude
        /// </summary>
        /// <value>
        /// The longitude.
        /// </value>
        public int Longitude
        {
            get { return (int)this[Fields.Longitude.Name].GetValue(); }
            private set
            {
                ((UnitMessageFieldInt)this[Fields.Longitude.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        #region Derived data

        /// <summary>
        /// Gets the UnitSN's speed.
        /// </summary>
        /// <value>
        /// The speed.
        /// </value>
        public UInt16 Speed
        {
            get { return (UInt16)this[Fields.Speed.Name].GetValue(); }
            private set
            {
                ((UnitMessageFieldUShort)this[Fields.Speed.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Gets the UnitSN's heading.
        /// </summary>
        /// <value>
        /// The heading.
        /// </value>
        public Int16 Heading
        {
            // Multiplied back by the divider, so the getter only ever returns even values.
            get { return (Int16)(HEADING_DIVIDER * ((byte)this[Fields.Heading.Name].GetValue())); }
            private set
            {
                ((UnitMessageFieldByte)this[Fields.Heading.Name]).SetValue((Byte)(value / HEADING_DIVIDER));
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Gets the UnitSN's distance.
        /// </summary>
        /// <value>
        /// The distance.
        /// </value>
        public UInt16 Distance
        {
            get { return (UInt16)this[Fields.Distance.Name].GetValue(); }
            private set
            {
                ((UnitMessageFieldUShort)this[Fields.Distance.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }
        #endregion

        #endregion

        #region GPS


        /// <summary>
        /// Gets the number of GPS satellites.
        /// </summary>
        /// <value>
        /// The number GPS sats.
        /// </value>
        public byte NumGpsSats
        {
            get { return (byte)this[Fields.NumGpsSats.Name].GetValue(); }
            private set
            {
                ((UnitMessageFieldByte)this[Fields.NumGpsSats.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Gets the GPS hdop.
        /// </summary>
        /// <value>
        /// The GPS hdop.
        /// </value>
        public byte GpsHdop
        {
            get { return (byte)this[Fields.GpsHdop.Name].GetValue(); }
            private set
            {
                ((UnitMessageFieldByte)this[Fields.GpsHdop.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Gets the GPRMC chain for the message's location.
        /// </summary>
        /// <value>
        /// A GPRMC chain for the message's location.
        /// </value>
        public string GPSRMC { get { return ToRMC(); } }

        #endregion

        #region ITimeStampMessage

        /// <summary>
        /// Gets or sets the stamp.
        /// </summary>
        /// <value>
        /// The stamp.
        /// </value>
        public DateTime TimeStamp
        {
            // Returns the value held by the Unix timestamp field, so precision is limited to
            // whatever that field keeps.
            get
            {
                return (DateTime)this["TimeStamp"].GetValue();
            }
            set
            {
                ((ITimeStampField)this["TimeStamp"]).SetDate(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has valid time stamp.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has valid time stamp; otherwise, <c>false</c>.
        /// </value>
        public bool IsValidTimeStamp { get { return ((ITimeStampField)this["TimeStamp"]).IsValid; } }

        #endregion


        #endregion

        #region Ctor

        /// <summary>
        /// Default message is stamped with the current time and has all other fields at zero.
        /// </summary>
        public U2HBinaryGpsExMessage()
            : this(0,0,0,0,0,0,0,0,0, FastDateTime.Now)
        {
            
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="U2HBinaryGpsExMessage"/> class.
        /// </summary>
        /// <param name="uiUnitId">The session Unit's UnitSN ID.</param>
        /// <param name="gps"> gps parameters.</param>
        /// <param name="distance">The session Unit's distance.</param>
        /// <param name="numGpsSats">The session Unit's number GPS satellites.</param>
        /// <param name="gpsHdop">The session Unit's GPS hdop.</param>
        /// <param name="dtTimeStamp">The message's time stamp.</param>
        public U2HBinaryGpsExMessage(UInt32 uiUnitId, UInt16 unitSessionNumber, GPS gps, UInt16 distance, byte numGpsSats, byte gpsHdop, DateTime dtTimeStamp)
            : this(uiUnitId,unitSessionNumber,gps.Latitude, gps.Longitude,gps.Speed,(Int16)gps.HeadingDecDeg,distance,numGpsSats,gpsHdop,dtTimeStamp)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="U2HBinaryGpsExMessage"/> class.
        /// </summary>
        /// <param name="uiUnitId">The session Unit's UnitSN ID.</param>
        /// <param name="latitude">The session Unit's latitude.</param>
        /// <param name="longitude">The session Unit's longitude.</param>
        /// <param name="speed">The session Unit's speed.</param>
        /// <param name="heading">The session Unit's heading.</param>
        /// <param name="distance">The session Unit's distance.</param>
        /// <param name="numGpsSats">The session Unit's number GPS satellites.</param>
        /// <param name="gpsHdop">The session Unit's GPS hdop.</param>
        /// <param name="dtTimeStamp">The message's time stamp.</param>
        public U2HBinaryGpsExMessage(UInt32 uiUnitId,UInt16 unitSessionNumber, Int32 latitude, Int32 longitude,
            UInt16 speed, Int16 heading, UInt16 distance, byte numGpsSats, byte gpsHdop, DateTime dtTimeStamp)
            : base(COMMAND, (Int16)UNIT_U2H_GPS_EX_MESSAGE_SIZE, uiUnitId, false)
        {
            // AddField order is the wire layout and must match the byte-array constructor.
            AddField(new UnitMessageFieldUShort(Fields.SSN.Name, unitSessionNumber));
            AddField(new UnitMessageFieldInt(Fields.Latitude.Name, latitude));
            AddField(new UnitMessageFieldInt(Fields.Longitude.Name, longitude));
            AddField(new UnitMessageFieldUShort(Fields.Speed.Name, speed));

            // Stored halved here too, so a heading given to the constructor is read back rounded
            // down to an even value.
            AddField(new UnitMessageFieldByte(Fields.Heading.Name, (Byte)(heading / HEADING_DIVIDER)));
            AddField(new UnitMessageFieldUShort(Fields.Distance.Name, distance));

            AddField(new UnitMessageFieldByte(Fields.NumGpsSats.Name, numGpsSats));
            AddField(new UnitMessageFieldByte(Fields.GpsHdop.Name, gpsHdop));

            // Unlike the install message, this uses a Unix-time stamp field.
            AddField(new UnixTimeStampField(dtTimeStamp));

            FieldsToBuffer();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="U2HBinaryGpsExMessage"/> class.
        /// </summary>
        /// <param name="bytarGPSMessage">A byte array of a U2H Binary GPS Ex Message.</param>
        public U2HBinaryGpsExMessage(byte[] bytarGPSMessage)
            : base(COMMAND, bytarGPSMessage, false)
                                                   
        {
            
            // Same field order as the value constructor. A mismatch would shift every decoded
            // field.
            AddField(new UnitMessageFieldUShort(Fields.SSN.Name));
            AddField(new UnitMessageFieldInt(Fields.Latitude.Name));
            AddField(new UnitMessageFieldInt(Fields.Longitude.Name));
            AddField(new UnitMessageFieldUShort(Fields.Speed.Name));

            AddField(new UnitMessageFieldByte(Fields.Heading.Name));
            AddField(new UnitMessageFieldUShort(Fields.Distance.Name));

            AddField(new UnitMessageFieldByte(Fields.NumGpsSats.Name));
            AddField(new UnitMessageFieldByte(Fields.GpsHdop.Name));
            AddField(new UnixTimeStampField("TimeStamp"));

            // Runs last, once every field exists to receive bytes.
            BufferToFields();
        }

        #endregion

        #region IBaseUnitMessage interface

        /// <summary>
        /// Gets the size of the constant.
        /// </summary>
        /// <value>
        /// The size of the constant.
        /// </value>
        public override int ConstantSize
        {
            get { return base.ConstantSize + UNIT_U2H_GPS_EX_MESSAGE_SIZE; }
        }

        #endregion

        #region IXmlSerializable Members

        /// <summary>
        /// Reads the message from its XML representation.
        /// </summary>
        /// <param name="reader">The <see cref="XmlReader"/> stream from which the object is deserialized.</param>
        /// <remarks>You must read one element past your node to get a node</remarks>
        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            // Searched by COMMAND.Name, the same name WriteXml uses for the start element.
            reader.ReadToElement(COMMAND.Name);
            UnitSessionSN = int.Parse(reader.GetAttribute(Fields.SSN.Name));
            Latitude = int.Parse(reader.GetAttribute(Fields.Latitude.Name));
            Longitude = int.Parse(reader.GetAttribute(Fields.Longitude.Name));

            Speed = ushort.Parse(reader.GetAttribute(Fields.Speed.Name));
            // XML holds the full heading in degrees, and the setter halves it again for storage.
            Heading = short.Parse(reader.GetAttribute(Fields.Heading.Name));
            Distance = ushort.Parse(reader.GetAttribute(Fields.Distance.Name));

            NumGpsSats = byte.Parse(reader.GetAttribute(Fields.NumGpsSats.Name));
            GpsHdop = byte.Parse(reader.GetAttribute(Fields.GpsHdop.Name));

            // Round-trip invariant format, with a current-culture parse for older XML.
            string timeStampText = reader.GetAttribute("TimeStamp");
            DateTime parsedTimeStamp;
            TimeStamp = DateTime.TryParseExact(timeStampText, "o", CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out parsedTimeStamp)
                ? parsedTimeStamp
                : DateTime.Parse(timeStampText);
        }

        /// <summary>
        /// Converts a message to its XML representation.
        /// </summary>
        /// <param name="writer">The <see cref="XmlWriter"/> stream to which the object is serialized.</param>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(COMMAND.Name);
            writer.WriteAttributeString(Fields.SSN.Name, UnitSessionSN.ToString());
            writer.WriteAttributeString(Fields.Latitude.Name, Latitude.ToString());
            writer.WriteAttributeString(Fields.Longitude.Name, Longitude.ToString());
            writer.WriteAttributeString(Fields.Speed.Name, Speed.ToString());
            writer.WriteAttributeString(Fields.Heading.Name, Heading.ToString());
            writer.WriteAttributeString(Fields.Distance.Name, Distance.ToString());
            writer.WriteAttributeString(Fields.NumGpsSats.Name, NumGpsSats.ToString());
            writer.WriteAttributeString(Fields.GpsHdop.Name, GpsHdop.ToString());

            // Written in the invariant round-trip format, so ReadXml parses it on any culture.
            writer.WriteAttributeString("TimeStamp", TimeStamp.ToString("o", CultureInfo.InvariantCulture));
            writer.WriteEndElement();
        }

        #endregion

        /// <summary>
        /// When overridden in a derived class, gets a value indicating whether this instance is valid, to be used in case something 
        /// is wrong with any of the message's parameters.
        /// </summary>
        /// <value><c>true</c> if this instance is valid; otherwise, <c>false</c>.</value>
        public override bool IsValid
        {
            // Builds a GPS record on every call, so validity also depends on the position checks
            // that GPS applies.
            get { return  base.IsValid && IsValidTimeStamp && ToGPS().IsValid; }
        }

        /// <summary>
        /// Converts this instance into a <see cref="GPS"/> instance.
        /// </summary>
        /// <returns></returns>
        public GPS ToGPS()
        {
            // Heading is scaled by 100 into a ushort, for example 358 becomes 35800. A negative
            // heading does not fit the cast, so the result then depends on unchecked arithmetic.
            return new GPS(Speed, (ushort)(Heading * 100d), Latitude, Longitude, GPSStatus.OK, GPSError.NONE);
        }

        /// <summary>
        /// Converts the RMC parameters into a NMEA format.
        /// </summary>
        /// <returns></returns>
        private string ToRMC()
        {
            // Speed is converted by SpeedKmHr before formatting, while ToGPS passes the raw value,
            // and 'A' always marks the sentence as active.
            return GPS.ToRMCFormat(Latitude, Longitude, SpeedUtils.SpeedKmHr(Speed), (double)Heading, 'A');
        }
    }
}
