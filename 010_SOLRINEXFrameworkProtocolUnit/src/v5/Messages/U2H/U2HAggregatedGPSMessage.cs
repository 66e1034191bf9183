/*
 * Carries an aggregated GPS report made of a session number, one anchor fix, two scale bytes for
 * latitude and longitude, and a run of 5-byte samples. A message is built either from values,
 * where the raw input's first two bytes become the scale bytes, or from a received buffer, where
 * the buffer length decides which fields are added before BufferToFields fills them. Each setter
 * changes one field and then calls FieldsToBuffer. ToLocations rebuilds a track by stepping back
 * from the anchor, subtracting each scaled sample gap from the previous point, and ToGPS builds on
 * that track.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using SOLRINEX.Framework.Protocol.Base.Interface.Exceptions;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v5.Message;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;
using static SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields;
using SOLRINEX.Framework.Utils;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H
{
    public class U2HAggregatedGPSMessage : BaseU2HMessage, IU2HAggregatedGPSMessage
    {
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.AggregatedGPS.Command;
        /// <summary>
        /// Fixed part of the body: one byte, plus the session number field and the anchor field.
        /// The constructor adds the raw input length on top of this.
        /// </summary>
        private static readonly int UNIT_U2H_AGGREGATED_GPS_MESSAGE_SIZE =  1 + SSN.Size + SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.AnchorLocationData.Size;

        #region Constructors + Destructor

        /// <summary>
        /// Builds an empty message with the two scale bytes and no offsets, so every field that
        /// ReadXml sets exists.
        /// </summary>
        public U2HAggregatedGPSMessage()  : this(0,0,null,new byte[2])
        {}

        /// <summary>
        /// AggregatedRawData must not be null, because its Length feeds the base call. An empty
        /// array adds no scale or raw fields. A non-empty array needs at least two bytes: the first
        /// two become the latitude and longitude scales, and the rest become the raw samples. For
        /// example, {10, 20} followed by five more bytes gives scales 10 and 20 and one sample.
        /// </summary>
        public U2HAggregatedGPSMessage(
        uint uiUnitId, ushort unitSessionNumber, IAnchorLocation location, byte[] AggregatedRawData)
            : base(COMMAND, (short)(UNIT_U2H_AGGREGATED_GPS_MESSAGE_SIZE + AggregatedRawData.Length), uiUnitId, false)
        {
            AddField(new UnitMessageFieldUShort(SSN.Name, unitSessionNumber));
            AddField(new AnchorLocationDataField(SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.AnchorLocationData.Name, location));
            if (AggregatedRawData.Length > 0)
            {
                AddField(new UnitMessageFieldByte(SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.AggregatedLatLGD.Name, AggregatedRawData[0]));
                AddField(new UnitMessageFieldByte(SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.AggregatedLonLGD.Name, AggregatedRawData[1]));
                byte[] AggregatedRawData1 = new byte[AggregatedRawData.Length - 2];
                Array.Copy(AggregatedRawData, 2, AggregatedRawData1, 0, AggregatedRawData.Length - 2);
                AddField(new UnitMessageFieldBuffer(SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.AggregatedRawData.Name, AggregatedRawData1));
            }

            // Runs only after every field has been added, in the same order that the buffer
            // constructor adds them.
            FieldsToBuffer();
        }

        public U2HAggregatedGPSMessage(byte[] AggregatedGPSMessage)
            : base(COMMAND, AggregatedGPSMessage, false)
        {
            if (AggregatedGPSMessage.Length <= ConstantSize)
            {
                throw new SOLRINEXProtocolException("Buffer length is too short", AggregatedGPSMessage);
            }

            AddField(new UnitMessageFieldUShort(SSN.Name));
            AddField(new AnchorLocationDataField(SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.AnchorLocationData.Name));
            // The scale and raw fields exist only when the buffer is longer than ConstantSize plus
            // 19. The raw field then takes what lies beyond ConstantSize plus 21, the two extra
            // bytes being the scales. A buffer of ConstantSize plus 41 bytes thus gives 20 raw
            // bytes, or four samples.
            if (AggregatedGPSMessage.Length - (ConstantSize + 19) > 0)
            {
                AddField(new UnitMessageFieldByte(SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.AggregatedLatLGD.Name));
                AddField(new UnitMessageFieldByte(SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.AggregatedLonLGD.Name));
                AddField(new SOLRINEX.Framework.Protocol.Unit.Message.Field.UnitMessageFieldBuffer(SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.AggregatedRawData.Name, (short)(AggregatedGPSMessage.Length - (ConstantSize + 21))));
            }

            BufferToFields();
        }
        #endregion

        #region IU2HAggregatedGPSMessage Implementation

        public int UnitSessionSN
        {
            // The setter casts back to ushort, so only 0 to 65535 keep their value.
            get { return Convert.ToInt32(this[SSN.Name].GetValue()); }
            set
            {
                ((UnitMessageFieldUShort)this[SSN.Name]).SetValue((ushort)value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Scale for LonGap: ToLocation multiplies each sample's LonGap by this value before
        /// subtracting it.
        /// </summary>
        public byte AggregatedLonLGD
        {
            get { return (byte)this[SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.AggregatedLonLGD.Name].GetValue(); }
            set
            {
                 ((UnitMessageFieldByte)this[SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.AggregatedLonLGD.Name]).SetValue(value);
                 FieldsToBuffer();
            }
        }

        public byte AggregatedLatLGD
        {
            get { return (byte)this[SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.AggregatedLatLGD.Name].GetValue(); }
            set
            {
                 ((UnitMessageFieldByte)this[SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.AggregatedLatLGD.Name]).SetValue(value);
                 FieldsToBuffer();
            }
        }

        /// <summary>
        /// The getter decodes a new SAnchorLocation on each read, so changing the returned object
        /// does not change the message. The private setter re-encodes the location and refreshes
        /// the buffer.
        /// </summary>
        public IAnchorLocation AnchorLocationData
        {
            get { return (IAnchorLocation)this[SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.AnchorLocationData.Name].GetValue(); }
            private set
            {
                ((AnchorLocationDataField)this[SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.AnchorLocationData.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public byte[] AggregatedRawData
        {
            get
            {
                // Returns an empty array whenever the lookup or cast throws, so callers see no
                // samples instead of an exception.
                try
                {
                    return (byte[])this[SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.AggregatedRawData.Name].GetValue();
                }
                catch
                {
                    return new byte[0];
                }
            }
            // Any exception from the lookup, SetValue or FieldsToBuffer is discarded.
            set
            {
                try
                {
                    ((UnitMessageFieldBuffer)this[SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.AggregatedRawData.Name]).SetValue(value);
                    FieldsToBuffer();
                }
                catch {}
            }
        }

        public DateTime TimeStamp
        {
            get { return AnchorLocationData.Timestamp; }
            // Reads a decoded copy, changes only its timestamp and writes it back, so every anchor
            // value is encoded again through AnchorLocationDataField. Setting DateTime.MinValue
            // leaves the stored timestamp unchanged.
            set { var anchorLocationData = AnchorLocationData; anchorLocationData.Timestamp = value; AnchorLocationData = anchorLocationData; }
        }

        public ISLocation[] ToAggregatedLocations
        {
            get
            {
                return ToLocations();
            }
        }
        #endregion

        public string ToRawData()
        {
            // Integer division by 5 drops a trailing partial sample: 12 raw bytes give two
            // entries, and the last two bytes are skipped.
            AggregatedLocation[] dataByte = new AggregatedLocation[AggregatedRawData.Length/5];
            var locations = "";
            for (int i = 0; i < (AggregatedRawData.Length/5); i++)
            {
                dataByte[i] = new AggregatedLocation
                {
                    LatGap = (sbyte)AggregatedRawData[0 + 5 * i],
                    LonGap = (sbyte)AggregatedRawData[1 + 5 * i],
                    Speed = AggregatedRawData[2 + 5 * i],
                    Heading = AggregatedRawData[3 + 5 * i],
                    TimeGap = (sbyte)AggregatedRawData[4 + 5 * i]
                };
                if (i != 0)
                    locations += ", ";
                locations += (i+1) + ": "+ dataByte[i];
            }
            return locations;
        }

        /// <summary>
        /// Steps back from PrevLocation: the scaled gaps are subtracted in millionths of a degree
        /// and the time gap in whole seconds. For example, latitude 32.5 with LatGap 5 and
        /// AggregatedLatLGD 10 gives (32500000 - 50) / 1000000 = 32.49995, and a time 1000 s after
        /// the epoch with TimeGap 30 gives 970 s. Negative gaps move the point the other way.
        /// </summary>
        private SLocation ToLocation(IAggregatedLocation LocationGaps, SLocation PrevLocation)
        {
            double dblLat1000000000 = PrevLocation.Latitude*1000000 - LocationGaps.LatGap*AggregatedLatLGD;
            double dblLon1000000000 = PrevLocation.Longitude*1000000 - LocationGaps.LonGap*AggregatedLonLGD;
            DateTime Time = new DateTime(1970,01,01,0,0,0,0);
            // DateTime subtraction ignores Kind, so the previous timestamp counts as seconds after
            // the epoch whatever its Kind. The long cast drops fractional seconds, and the new
            // time has Kind Unspecified.
            Time = Time.AddSeconds(((long)(PrevLocation.Timestamp - new DateTime(1970,01,01,0,0,0,DateTimeKind.Utc)).TotalSeconds - LocationGaps.TimeGap));

            // Sample headings are stored halved, as in the anchor field, so a byte value of 135
            // becomes 270 degrees. Speed is taken unchanged.
            ushort h2 = (ushort)(LocationGaps.Heading * 2);
            return new SLocation((double)(dblLat1000000000 / 1000000), (double)(dblLon1000000000 / 1000000), (ushort)LocationGaps.Speed, h2, Time, false);
        }

        private SLocation[] ToLocations(IAggregatedLocation[] AggGPS)
        {
            // Slot 0 holds the anchor with IsAnchor true, and slot i+1 is derived from slot i. If
            // a sample is null, its slot and every later slot stay null, because each step needs
            // the point before it.
            SLocation[] loc = new SLocation[AggGPS.Length + 1];
            loc[0] = new SAnchorLocation(AnchorLocationData.Latitude, AnchorLocationData.Longitude, AnchorLocationData.SpeedKmh, AnchorLocationData.Heading, AnchorLocationData.Distance, AnchorLocationData.Timestamp, true);
            for (int i = 0; i < AggGPS.Length; i++)
            {
                if (AggGPS[i] != null && loc[i] != null)
                {
                    loc[i+1] = ToLocation(AggGPS[i], loc[i]);
                }
            }
            return loc;
        }

        private SLocation[] ToLocations()
        {
            // Cuts the raw data into 5-byte samples in the same layout as AggLocationDataField:
            // signed gaps at bytes 0, 1 and 4, and unsigned speed and heading at bytes 2 and 3.
            AggregatedLocation[] Agg = new AggregatedLocation[AggregatedRawData.Length/5];
            for (int i = 0; i < (AggregatedRawData.Length/5); i++)
            {
                Agg[i] = new AggregatedLocation
                {
                    LatGap = (sbyte)AggregatedRawData[0 + 5 * i],
                    LonGap = (sbyte)AggregatedRawData[1 + 5 * i],
                    Speed = AggregatedRawData[2 + 5 * i],
                    Heading = AggregatedRawData[3 + 5 * i],
                    TimeGap = (sbyte)AggregatedRawData[4 + 5 * i]
                };
            }
            return ToLocations(Agg);
        }

        /// <summary>
        /// Makes one GPS per point, with the anchor first. Heading is scaled by 100 and coordinates
        /// by one million into integers, so 270 degrees gives 27000 and latitude 32.5 gives
        /// 32500000. Every entry gets GPSStatus.OK and 0 as its last argument.
        /// </summary>
        public GPS[] ToGPS()
        {
            ISLocation[] Locations = ToAggregatedLocations;
            var Gps = new GPS[ToAggregatedLocations.Length];
            for (int i = 0; i < ToAggregatedLocations.Length; i++)
            {
                Gps[i] = new GPS(
                    Locations[i].SpeedKmh, (ushort)(Locations[i].Heading * 100.0), (int)(Locations[i].Latitude * 1000000.0), (int)(Locations[i].Longitude * 1000000.0), GPSStatus.OK, 0);
            }
                return Gps;
        }

        /// <summary>
        /// The session number, scale bytes and raw data are read from attributes of the command
        /// element before moving to the anchor element.
        /// </summary>
        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(COMMAND.Name);
            // Reading Xm values
            UnitSessionSN         = ushort.Parse(reader.GetAttribute(SSN.Name));
            // Each setter here calls FieldsToBuffer. The scale setters and the raw data setter
            // need the fields created by the parameterless constructor's two-byte raw input.
            AggregatedLatLGD      = byte.Parse(reader.GetAttribute(SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.AggregatedLatLGD.Name));
            AggregatedLonLGD      = byte.Parse(reader.GetAttribute(SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.AggregatedLonLGD.Name));
            // The raw data is hyphenated hex, as WriteXml writes it with BitConverter.
            AggregatedRawData     = Array.ConvertAll(reader.GetAttribute(SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.AggregatedRawData.Name).Split(new[] { '-' }, StringSplitOptions.RemoveEmptyEntries), sHex => Convert.ToByte(sHex, 16));
            // The anchor's attributes sit on a child element. They are read into a new
            // SAnchorLocation and stored through the private setter, which encodes them through
            // AnchorLocationDataField.
            reader.ReadToElement(SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.AnchorLocationData.Name);
            var anchor = new SAnchorLocation();
            anchor.ReadXml(reader);
            AnchorLocationData    = anchor;
        }

        /// <summary>
        /// The command element carries the session number, scale bytes and raw data as attributes,
        /// and the anchor sits in a nested element; ReadXml expects exactly this layout.
        /// BitConverter.ToString writes {10, 255} as "0A-FF" and an empty array as an empty string,
        /// which ReadXml reads back as no bytes.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(COMMAND.Name);
            // Writing XML values
            writer.WriteAttributeString(SSN.Name, UnitSessionSN.ToString());
            writer.WriteAttributeString(SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.AggregatedLatLGD.Name, AggregatedLatLGD.ToString());
            writer.WriteAttributeString(SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.AggregatedLonLGD.Name, AggregatedLonLGD.ToString());
            writer.WriteAttributeString(SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.AggregatedRawData.Name, BitConverter.ToString(AggregatedRawData));
            writer.WriteStartElement(SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.AnchorLocationData.Name);
            AnchorLocationData.WriteXml(writer);
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        /// <summary>
        /// Checks only the anchor's timestamp, not the timestamps of the derived points.
        /// </summary>
        public bool IsValidTimeStamp
        {
            get { return AnchorLocationData.IsValidTimestamp; }
        }
    }
}
