/*
 * Builds, parses and XML-serializes a unit-to-host message that carries one anchor GPS fix
 * followed by compact delta records, and expands those deltas into full locations. The builder
 * constructor adds the fields and calls FieldsToBuffer, the parsing constructor declares the same
 * fields empty and calls BufferToFields, and each setter calls FieldsToBuffer again so the fields
 * and the byte buffer stay in step. The delta bytes are read as five-byte records, and ToLocations
 * chains them from the anchor, deriving each fix from the one before and scaling the gaps by the
 * latitude and longitude scale bytes. ToGPS and ToRawData turn that chain or the raw records into
 * other forms, and ReadXml and WriteXml round-trip the same fields as attributes plus a nested
 * anchor element.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v6.Message;
using SOLRINEX.Framework.Protocol.Unit.v6.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;
using static SOLRINEX.Framework.Protocol.Unit.v6.Message.Fields;
using SLocation = SOLRINEX.Framework.Protocol.Unit.v6.Message.Field.SLocation;
using SAnchorLocation = SOLRINEX.Framework.Protocol.Unit.v6.Message.Field.SAnchorLocation;
using AggregatedLocation = SOLRINEX.Framework.Protocol.Unit.v6.Message.Field.AggregatedLocation;
using AnchorLocationDataField = SOLRINEX.Framework.Protocol.Unit.v6.Message.Field.AnchorLocationDataField;
using SLocationDataField = SOLRINEX.Framework.Protocol.Unit.v6.Message.Field.SLocationDataField;
using SOLRINEX.Framework.Utils;

namespace SOLRINEX.Framework.Protocol.Unit.v6.Messages.U2H
{
    public class U2HAggregatedGPSMessage : BaseU2HMessage, IU2HAggregatedGPSMessage
    {
        #region Constructor

        /// <summary>
        /// Empty message with the two scale bytes and no delta records, so every field that ReadXml
        /// sets exists.
        /// </summary>
        public U2HAggregatedGPSMessage()
            : this(0, 0, null, new byte[2])
        {
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// The declared length is the fixed size plus the whole AggregatedRawData array, scale
        /// bytes included, so two scale bytes and two records give the fixed size + 12.
        /// </summary>
        public U2HAggregatedGPSMessage(uint uiUnitId, ushort unitSessionNumber, IAnchorLocation location, byte[] AggregatedRawData)
            : base
            (
               COMMAND,
               (short)(UNIT_U2H_AGGREGATED_GPS_MESSAGE_SIZE + AggregatedRawData.Length),
               uiUnitId,
               false
            )
        {
            #region Fields

            // Fields are added in wire order: session number, anchor location, then the optional
            // aggregated part.
            AddField(new UnitMessageFieldUShort(SSN.Name, unitSessionNumber));
            AddField(new AnchorLocationDataField(SOLRINEX.Framework.Protocol.Unit.v6.Message.Fields.AnchorLocationData.Name, location));
            // With an empty array the scale bytes and the delta buffer are not declared at all,
            // and AggregatedRawData then reads as empty; a non-empty array must hold at least the
            // two scale bytes.
            if (AggregatedRawData.Length > 0)
            {
                // Byte 0 is the latitude scale and byte 1 the longitude scale, which ToLocation
                // multiplies each gap by.
                AddField(new UnitMessageFieldByte(SOLRINEX.Framework.Protocol.Unit.v6.Message.Fields.AggregatedLatLGD.Name, AggregatedRawData[0]));
                AddField(new UnitMessageFieldByte(SOLRINEX.Framework.Protocol.Unit.v6.Message.Fields.AggregatedLonLGD.Name, AggregatedRawData[1]));

                // The remaining bytes are the five-byte delta records; a 12-byte input leaves a
                // 10-byte buffer, which is two records.
                byte[] data = new byte[AggregatedRawData.Length - 2];
                Array.Copy(AggregatedRawData, 2, data, 0, AggregatedRawData.Length - 2);
                AddField(new UnitMessageFieldBuffer(SOLRINEX.Framework.Protocol.Unit.v6.Message.Fields.AggregatedRawData.Name,data));
            };

            #endregion

            // The fields are serialized into the message buffer only once all of them are in
            // place.
            FieldsToBuffer();
        }

        public U2HAggregatedGPSMessage(byte[] AggregatedGPSMessage)
            : base(COMMAND, AggregatedGPSMessage, false)
        {
            // A buffer no longer than ConstantSize has no room for any field and is rejected.
            if (AggregatedGPSMessage.Length <= ConstantSize)
                throw new SOLRINEX.Framework.Protocol.Base.Interface.Exceptions.SOLRINEXProtocolException("Buffer length is too short", AggregatedGPSMessage);

            #region Fields

            // Fields are declared empty in the same order as the builder constructor, so
            // BufferToFields can read them back in sequence.
            AddField(new UnitMessageFieldUShort(SSN.Name));
            AddField(new AnchorLocationDataField(SOLRINEX.Framework.Protocol.Unit.v6.Message.Fields.AnchorLocationData.Name));

            // The aggregated fields are declared only when the buffer runs past ConstantSize + 19;
            // a message 12 bytes longer than that gets two scale bytes and a 10-byte delta buffer,
            // because the buffer length subtracts 21, two more than the threshold.
            if ((AggregatedGPSMessage.Length- (ConstantSize + 19)) > 0)
            {
                AddField(new UnitMessageFieldByte(SOLRINEX.Framework.Protocol.Unit.v6.Message.Fields.AggregatedLatLGD.Name));
                AddField(new UnitMessageFieldByte(SOLRINEX.Framework.Protocol.Unit.v6.Message.Fields.AggregatedLonLGD.Name));
                AddField(new UnitMessageFieldBuffer(SOLRINEX.Framework.Protocol.Unit.v6.Message.Fields.AggregatedRawData.Name,
                    (short)(AggregatedGPSMessage.Length- (ConstantSize + 21))));
            };

            #endregion

            // Fills every declared field from the received bytes.
            BufferToFields();
        }

        #endregion

        /// <summary>
        /// The getter widens the stored ushort to int, while the setter truncates to 16 bits, so
        /// 65536 is stored as 0, and then rewrites the buffer.
        /// </summary>
        public int UnitSessionSN
        {
            get { return (Convert.ToInt32(this[SSN.Name].GetValue())); }
            set
            {
                ((UnitMessageFieldUShort)this[SSN.Name]).SetValue((ushort)value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Gets or sets the aggregated lon 10^-GD.
        /// </summary>
        /// <value>The aggregated lon LGD.</value>
        public byte AggregatedLonLGD
        {
            // Both scale-byte accessors rely on the scale fields having been declared, which
            // happens only when the message carries aggregated data.
            get { return (byte)this[SOLRINEX.Framework.Protocol.Unit.v6.Message.Fields.AggregatedLonLGD.Name].GetValue(); }
            set
            {
                ((UnitMessageFieldByte)this[SOLRINEX.Framework.Protocol.Unit.v6.Message.Fields.AggregatedLonLGD.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Gets or sets the aggregated lat  10^-GD.
        /// </summary>
        /// <value>The aggregated lat LGD.</value>
        public byte AggregatedLatLGD
        {
            get { return (byte)this[SOLRINEX.Framework.Protocol.Unit.v6.Message.Fields.AggregatedLatLGD.Name].GetValue(); }
            set
            {
                ((UnitMessageFieldByte)this[SOLRINEX.Framework.Protocol.Unit.v6.Message.Fields.AggregatedLatLGD.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        #region Message Fileds
        public IAnchorLocation AnchorLocationData
        {
            get { return (IAnchorLocation)this[SOLRINEX.Framework.Protocol.Unit.v6.Message.Fields.AnchorLocationData.Name].GetValue(); }
            // Private setter, used by TimeStamp and ReadXml, that rewrites the buffer after the
            // anchor changes.
            private set
            {
                ((AnchorLocationDataField)this[SOLRINEX.Framework.Protocol.Unit.v6.Message.Fields.AnchorLocationData.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }
        public byte[] AggregatedRawData
        {
            // If reading or casting the field fails, the getter returns an empty array, so
            // ToRawData and ToLocations then see zero records.
            get
            {
                try
                {
                    return (byte[])this[SOLRINEX.Framework.Protocol.Unit.v6.Message.Fields.AggregatedRawData.Name].GetValue();
                }
                catch
                {
                    return new byte[0];
                }
            }
            set
            {
                try
                {
                    ((UnitMessageFieldBuffer)this[SOLRINEX.Framework.Protocol.Unit.v6.Message.Fields.AggregatedRawData.Name]).SetValue(value);
                    FieldsToBuffer();
                }
                catch
                {
                    // very ugly but its for temporty messages when we don't always have aggregated gps json and we try to export it with regular gps conf.
                }
            }
        }
        #endregion // Message Fileds


        #region Implementation of ITimeStampMessage
        public DateTime TimeStamp
        {
            get { return this.AnchorLocationData.Timestamp; }
            // Reads the anchor, changes its timestamp and assigns it back through the private
            // setter, so the change reaches the message buffer through FieldsToBuffer.
            set
            {
                IAnchorLocation anchorLocationData = this.AnchorLocationData;
                anchorLocationData.Timestamp = value;
                this.AnchorLocationData = anchorLocationData;
            }
        }
        #endregion

        /// <summary>
        /// The records are decoded afresh on each access; the result is not cached.
        /// </summary>
        public ISLocation[] ToAggregatedLocations
        {
            get
            {
                ISLocation[] pLAC = ToLocations();
                return pLAC;
            }
        }

        /// <summary>
        /// Lists the raw records as "1: ..., 2: ..." for display; an empty buffer gives "", and
        /// bytes past the last whole five-byte record are ignored, so 12 bytes give two records.
        /// </summary>
        public string ToRawData()
        {
            AggregatedLocation[] l = new AggregatedLocation[AggregatedRawData.Length / 5];
            int i = 0;
            string msg = "";
            for (i = 0; i < (AggregatedRawData.Length / 5); i++)
            {
                // Record layout: signed latitude gap, signed longitude gap, speed, heading, signed
                // time gap.
                l[i] = new AggregatedLocation()
                {
                    LatGap = (sbyte)AggregatedRawData[(5 * i)],
                    LonGap = (sbyte)AggregatedRawData[1 + (5 * i)],
                    Speed = AggregatedRawData[2 + (5 * i)],
                    Heading = AggregatedRawData[3 + (5 * i)],
                    TimeGap = (sbyte)AggregatedRawData[4 + (5 * i)]
                };
                if (i > 0) msg += ", ";
                msg += (i + 1).ToString() + ": " + l[i].ToString();
            }
            return msg;
        }
        #region Conversion Functions

        /// <summary>
        /// Turns one delta record into a fix relative to the previous fix in the chain.
        /// </summary>
        SLocation ToLocation(IAggregatedLocation LocationGaps, SLocation PrevLocation)
        {
            // Gaps are scaled and subtracted in millionths of a degree: a previous latitude of
            // 32.0 with LatGap 3 and scale 10 gives 32000000 - 30 = 31999970, which is 31.99997.
            double Lat = (PrevLocation.Latitude * 1000000) - (LocationGaps.LatGap * AggregatedLatLGD);
            double Lon = (PrevLocation.Longitude * 1000000.0) - (LocationGaps.LonGap * AggregatedLonLGD);
            // The result time is the previous fix's whole Unix seconds minus TimeGap, added to a
            // 1970 epoch of unspecified kind; sub-second parts are dropped, the returned time has
            // no UTC kind, and a TimeGap of 5 puts it 5 s earlier.
            DateTime time = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            System.DateTime my_time = new DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);
            time = time.AddSeconds((long)(PrevLocation.Timestamp - my_time).TotalSeconds - LocationGaps.TimeGap);
            // Heading is carried halved in one byte, so a record value of 90 becomes 180.
            ushort Heading = (ushort)(LocationGaps.Heading * 2);
            return new SLocation(Lat / 1000000.0, Lon / 1000000.0, LocationGaps.Speed, Heading, time, false);
        }
        SLocation[] ToLocations(IAggregatedLocation[] AggGPS)
        {
            // Slot 0 holds the anchor and record i fills slot i + 1, so n records give n + 1
            // locations.
            SLocation[] AllGPS = new SOLRINEX.Framework.Protocol.Unit.v6.Message.Field.SLocation[AggGPS.Length + 1];
            AllGPS[0] = new SAnchorLocation(this.AnchorLocationData.Latitude, this.AnchorLocationData.Longitude, this.AnchorLocationData.SpeedKmh, this.AnchorLocationData.Heading, AnchorLocationData.Distance, this.AnchorLocationData.Timestamp, true);
            int i = 0;
            for (i = 0; i < AggGPS.Length; i++)
            {
                // Each fix needs the one before it: if a record or the previous slot is null, that
                // slot stays null, and so does every later one.
                if (AggGPS[i] != null && AllGPS[i] != null)
                {
                    AllGPS[i + 1] = ToLocation(AggGPS[i], AllGPS[i]);
                }
            }
            return AllGPS;
        }

        SLocation[] ToLocations()
        {
            // Rebuilds the records from AggregatedRawData with the same five-byte layout as
            // ToRawData before chaining them.
            AggregatedLocation[] aggGPS = new AggregatedLocation[AggregatedRawData.Length / 5];
            int i = 0;
            for (i = 0; i < (AggregatedRawData.Length / 5); i++)
            {
                aggGPS[i] = new AggregatedLocation()
                {
                    LatGap = (sbyte)AggregatedRawData[(5 * i)],
                    LonGap = (sbyte)AggregatedRawData[1 + (5 * i)],
                    Speed = AggregatedRawData[2 + (5 * i)],
                    Heading = AggregatedRawData[3 + (5 * i)],
                    TimeGap = (sbyte)AggregatedRawData[4 + (5 * i)]
                };
            }
            IAggregatedLocation[] agg = aggGPS;
            return (ToLocations(agg));
        }

        #endregion

        #region Added for easy refactoring

        /// <summary>
        /// Converts the decoded chain, anchor first, into GPS values.
        /// </summary>
        public GPS[] ToGPS()
        {
            int i = 0;
            ISLocation[] list = this.ToAggregatedLocations;

            // The array length comes from a second decode of the same raw data, so it matches
            // list.
            GPS[] listGPS = new GPS[this.ToAggregatedLocations.Length];

            for (i = 0; i < list.Length; i++)
            {
                // Heading is scaled by 100 and latitude and longitude by a million, each cast
                // truncating, so a heading of 180 becomes 18000; every entry gets OK status and no
                // error.
                listGPS[i] = new GPS
                (
                    list[i].SpeedKmh,
                    (ushort)(list[i].Heading * 100d),
                    (int)(list[i].Latitude * 1000000),
                    (int)(list[i].Longitude * 1000000),
                    GPSStatus.OK, //Status of GPS - Good!
                    GPSError.NONE
                );

            }

            return listGPS;


        }

        #endregion

        #region Implementation of IXmlSerializable

        /// <summary>
        /// The attributes are read from the command element before moving on to its anchor child,
        /// because GetAttribute only sees the element the reader is on.
        /// </summary>
        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);

            reader.ReadToElement(COMMAND.Name);
            this.UnitSessionSN = ushort.Parse(reader.GetAttribute(SOLRINEX.Framework.Protocol.Unit.v6.Message.Fields.SSN.Name));

            this.AggregatedLatLGD = byte.Parse(reader.GetAttribute(SOLRINEX.Framework.Protocol.Unit.v6.Message.Fields.AggregatedLatLGD.Name));
            this.AggregatedLonLGD = byte.Parse(reader.GetAttribute(SOLRINEX.Framework.Protocol.Unit.v6.Message.Fields.AggregatedLonLGD.Name));
            // Raw data is parsed back from the hyphen-separated hex that WriteXml writes, so
            // "0A-FF" gives {10, 255}; empty entries are dropped, so an empty attribute gives an
            // empty array.
            this.AggregatedRawData = Array.ConvertAll(reader.GetAttribute(SOLRINEX.Framework.Protocol.Unit.v6.Message.Fields.AggregatedRawData.Name).Split(new[] { '-' }, StringSplitOptions.RemoveEmptyEntries), h => Convert.ToByte(h, 16));

            reader.ReadToElement(SOLRINEX.Framework.Protocol.Unit.v6.Message.Fields.AnchorLocationData.Name);
            // The anchor is read into a new SAnchorLocation and assigned through the private
            // setter, which rewrites the buffer.
            SAnchorLocation anchorLocationData = new SAnchorLocation();
            anchorLocationData.ReadXml(reader);
            this.AnchorLocationData = anchorLocationData;

        }

        /// <summary>
        /// Writes the same attributes that ReadXml reads, with the anchor as a child element inside
        /// the command element.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);

            writer.WriteStartElement(COMMAND.Name);
            writer.WriteAttributeString(SOLRINEX.Framework.Protocol.Unit.v6.Message.Fields.SSN.Name, this.UnitSessionSN.ToString());
            writer.WriteAttributeString(SOLRINEX.Framework.Protocol.Unit.v6.Message.Fields.AggregatedLatLGD.Name, this.AggregatedLatLGD.ToString());
            writer.WriteAttributeString(SOLRINEX.Framework.Protocol.Unit.v6.Message.Fields.AggregatedLonLGD.Name, this.AggregatedLonLGD.ToString());
            // BitConverter.ToString gives upper-case hex pairs joined by hyphens, the form ReadXml
            // splits.
            writer.WriteAttributeString(SOLRINEX.Framework.Protocol.Unit.v6.Message.Fields.AggregatedRawData.Name, BitConverter.ToString(this.AggregatedRawData));

            writer.WriteStartElement(SOLRINEX.Framework.Protocol.Unit.v6.Message.Fields.AnchorLocationData.Name);
            ((IXmlSerializable)this.AnchorLocationData).WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteEndElement();
        }

        #endregion

        #region Additional implementation of IU2HMessage

        public bool IsValidTimeStamp
        {
            get { return this.AnchorLocationData.IsValidTimestamp; }
        }
        #endregion


        #region Constants

        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.AggregatedGPS.Command;
        /// <summary>
        /// Fixed part of the message length; the builder constructor adds the aggregated bytes to
        /// it.
        /// </summary>
        private static readonly int UNIT_U2H_AGGREGATED_GPS_MESSAGE_SIZE = 1 +
                                                                           SOLRINEX.Framework.Protocol.Unit.v6.Message.Fields.SSN.Size +
                                                                           SOLRINEX.Framework.Protocol.Unit.v6.Message.Fields.AnchorLocationData.Size;

        #endregion
    }
}
