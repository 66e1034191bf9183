/*
 * Represents a unit-to-host message that carries one GPS position and a variable-length block of
 * aggregated fix data. A message can be built from values: each value goes into a typed field,
 * then FieldsToBuffer is called. It can also be parsed from bytes: empty fields of the same kinds
 * are added in the same order, then BufferToFields fills them. Properties read back through the
 * field indexer by field name, and each setter calls FieldsToBuffer again after changing its
 * field. ReadXml and WriteXml carry the same values as attributes of one element named after the
 * command.
 */
using System;
using System.Globalization;
using System.Text;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v57.Message;
using SOLRINEX.Framework.Protocol.Unit.v57.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v57.Messages.U2H;
using SOLRINEX.Framework.Utils;
using SOLRINEX.Framework.Utils.Time;

namespace SOLRINEX.Framework.Protocol.Unit.v57.Messages.U2H
{
	public class U2HBinaryGPSAggrMessage : BaseU2HMessage,IU2HBinaryGPSMessage
	{
		/// <summary>
		/// The heading is stored in one byte as half its value. A heading of 300 is sent as 150 and
		/// read back as 300, 301 is also sent as 150 and read back as 300, and 359 becomes 179 and
		/// reads back as 358.
		/// </summary>
		private const int HEADING_DIVIDER = 2;
		private static readonly IBaseUnitCommand COMMAND= U2HMessages.Messages.BinaryGPSAggr.Command;
		/// <summary>
		/// Byte size of this message's fixed part beyond the base message, summed from the field
		/// sizes plus the constant terms. The aggregated data is left out because its length
		/// varies. The building constructor adds fixData.Length to this value to get the data
		/// length, and ConstantSize adds it to the base size.
		/// </summary>
		private static readonly int UNIT_U2H_GPS_MESSAGE_SIZE = 1 +
																SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.SSN.Size +
																SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.Latitude.Size +
																SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.Longitude.Size +
																SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.AnchorSpeed.Size +
																SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.Heading.Size +
																SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.Distance.Size +
																4;
		
		/// <summary>
		/// Default consructor
		/// </summary>
		public U2HBinaryGPSAggrMessage() : this(0, 0, 0, 0, 0, 0, 0, FastDateTime.Now, new byte[0]) { /*Empty*/  }

		/// <summary>
		/// Unpacks a GPS value: speed is cast to byte and HeadingDecDeg to short, and the main
		/// constructor then halves the heading.
		/// </summary>
		public U2HBinaryGPSAggrMessage(uint uiUnitId, ushort unitSessionNumber, GPS gps, ushort distance, DateTime dtTimeStamp, byte[] fixData)
			: this(uiUnitId, unitSessionNumber, gps.Latitude, gps.Longitude, (byte)gps.Speed, (short)gps.HeadingDecDeg, distance, dtTimeStamp, fixData) {}

		/// <summary>
		/// The data length passed to the base is the fixed size plus the fix data length, so 10
		/// bytes of fix data give UNIT_U2H_GPS_MESSAGE_SIZE + 10. A null fixData throws here,
		/// before any field is added.
		/// </summary>
		public U2HBinaryGPSAggrMessage(uint uiUnitId, ushort unitSessionNumber, int latitude, int longitude, byte speed, short heading, ushort distance, DateTime dtTimeStamp, byte[] fixData)
			: base(COMMAND,(short)(UNIT_U2H_GPS_MESSAGE_SIZE+fixData.Length), uiUnitId,false)
		{
				// The parsing constructor adds the same field kinds in the same order, so the two
				// lists must change together.
				AddField(new UnitMessageFieldUShort(SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.SSN.Name, unitSessionNumber));
				AddField(new UnitMessageFieldInt(SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.Latitude.Name, latitude));
				AddField(new UnitMessageFieldInt(SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.Longitude.Name, longitude));
				AddField(new UnitMessageFieldByte(SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.AnchorSpeed.Name, speed));
				// heading/HEADING_DIVIDER is integer division, and the byte cast keeps only the
				// low byte of the result.
				AddField(new UnitMessageFieldByte(SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.Heading.Name, (byte)(heading/HEADING_DIVIDER)));
				AddField(new UnitMessageFieldUShort(SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.Distance.Name, distance));
				AddField(new UnixTimeStampField(dtTimeStamp));
				AddField(new UnitMessageFieldBuffer(SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.GPSAggrData.Name, fixData));
				
				
				FieldsToBuffer();
		}


		/// <summary>
		/// Parses a received message. The fields are added empty and then filled by BufferToFields,
		/// so every field is added before that call.
		/// </summary>
		public U2HBinaryGPSAggrMessage(byte[] bytarGPSMessage):base(COMMAND,bytarGPSMessage,false)
		{
			AddField(new UnitMessageFieldUShort(SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.SSN.Name));
			AddField(new UnitMessageFieldInt(SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.Latitude.Name));
			AddField(new UnitMessageFieldInt(SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.Longitude.Name));
			AddField(new UnitMessageFieldByte(SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.AnchorSpeed.Name));
			AddField(new UnitMessageFieldByte(SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.Heading.Name));
			AddField(new UnitMessageFieldUShort(SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.Distance.Name));
			
			// The literal name "TimeStamp" is the one the TimeStamp property, IsValidTimeStamp and
			// the XML attribute look up.
			AddField(new UnixTimeStampField("TimeStamp"));

			// The aggregated data takes whatever remains after the fixed part: for a 60-byte
			// message with a ConstantSize of 40, it is 20 bytes long.
			AddField(new UnitMessageFieldBuffer(SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.GPSAggrData.Name, (short)(bytarGPSMessage.Length - ConstantSize)));
			BufferToFields();
		}

		public int UnitSessionSN
		{
			// The stored value is a ushort, and Convert.ToInt32 widens it to int.
			get { return Convert.ToInt32(this[SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.SSN.Name].GetValue()); }
			private set
				{
					((UnitMessageFieldUShort)this[SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.SSN.Name]).SetValue((ushort)value);
					FieldsToBuffer();
				}
		}
		
		public int Latitude
		{
			get { return (int) this[SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.Latitude.Name].GetValue(); }
			private set
				{
					((UnitMessageFieldInt)this[SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.Latitude.Name]).SetValue(value);
					FieldsToBuffer();
				}
		}
		public int Longitude
		{
			get { return  (int)this[SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.Longitude.Name].GetValue(); }
			private set
				{
					((UnitMessageFieldInt)this[SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.Longitude.Name]).SetValue(value);
					FieldsToBuffer();
				}
		}

		public ushort Speed
		{
			// The value is stored as one byte, so the setter keeps only the low 8 bits of the
			// ushort: 300 is stored as 44.
			get { return (byte) this[SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.AnchorSpeed.Name].GetValue(); }
			private set
			{
				((UnitMessageFieldByte)this[SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.AnchorSpeed.Name]).SetValue((byte)value);
				FieldsToBuffer();
			}
		}
		public short Heading
		{
			// Multiplies the stored byte back by HEADING_DIVIDER, which gives even values from 0
			// to 510.
			get { return (short)((byte)this[SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.Heading.Name].GetValue()*HEADING_DIVIDER); }
			private set
				{
					((UnitMessageFieldByte)this[SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.Heading.Name]).SetValue((byte)(value/HEADING_DIVIDER));
					FieldsToBuffer();
				}
		}
		/// <summary>
		/// Travel distance since last message
		/// </summary>
		public ushort Distance
		{
			get { return (ushort) this[SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.Distance.Name].GetValue(); }
			private set
			{
				((UnitMessageFieldUShort)this[SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.Distance.Name]).SetValue(value);
				FieldsToBuffer();
			}
		}
		/// <summary>
		/// The text is built on each read from the current latitude, longitude and heading, with
		/// speed first passed through SpeedUtils.SpeedKmHr.
		/// </summary>
		public string GPSRMC { get { return ToRMC(); } }
		
		public DateTime TimeStamp
		{
			get { return (DateTime) this["TimeStamp"].GetValue(); }
			set {
				((ITimeStampField)this["TimeStamp"]).SetDate(value);
				FieldsToBuffer();
			}
		}

		public byte[] GPSAggrData
		{
			get { return (byte[]) this[SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.GPSAggrData.Name].GetValue(); }
			set
				{
					((UnitMessageFieldBuffer)this[SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.GPSAggrData.Name]).SetValue(value);
					FieldsToBuffer();
				}
		}
		
		public bool IsValidTimeStamp
		{
			get { return ((ITimeStampField)this["TimeStamp"]).IsValid; }
		}

		public override int ConstantSize
		{
			get { return base.ConstantSize + UNIT_U2H_GPS_MESSAGE_SIZE; }
		}

		/// <summary>
		/// Assigns through the private setters, so each attribute triggers one FieldsToBuffer call.
		/// A missing attribute makes GetAttribute return null, and the Parse call then throws.
		/// </summary>
		public override void ReadXml(System.Xml.XmlReader reader)
		{
			base.ReadXml(reader);
			reader.ReadToElement(COMMAND.Name);

			UnitSessionSN = Int32.Parse(reader.GetAttribute(SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.SSN.Name));
			Latitude = Int32.Parse(reader.GetAttribute(SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.Latitude.Name));
			Longitude = Int32.Parse(reader.GetAttribute(SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.Longitude.Name));
			Speed = UInt16.Parse(reader.GetAttribute(SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.AnchorSpeed.Name));
			Heading = Int16.Parse(reader.GetAttribute(SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.Heading.Name));
			Distance = UInt16.Parse(reader.GetAttribute(SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.Distance.Name));
			// This reads the invariant general format written by WriteXml, which holds whole
			// seconds, so fractions of a second do not survive the XML round trip.
			TimeStamp = DateTime.Parse(reader.GetAttribute("TimeStamp"), CultureInfo.InvariantCulture);
			// The data is hyphenated hex, as WriteXml writes it with BitConverter.
			GPSAggrData = Array.ConvertAll(reader.GetAttribute(SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.GPSAggrData.Name).Split(new[] { '-' }, StringSplitOptions.RemoveEmptyEntries), sHex => Convert.ToByte(sHex, 16));
			
		}

		public override void WriteXml(System.Xml.XmlWriter writer)
		{
			base.WriteXml(writer);
			writer.WriteStartElement(COMMAND.Name);
			writer.WriteAttributeString(SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.SSN.Name, UnitSessionSN.ToString());
			writer.WriteAttributeString(SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.Latitude.Name, Latitude.ToString());
			writer.WriteAttributeString(SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.Longitude.Name, Longitude.ToString());
			writer.WriteAttributeString(SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.AnchorSpeed.Name, Speed.ToString());
			writer.WriteAttributeString(SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.Heading.Name, Heading.ToString());
			writer.WriteAttributeString(SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.Distance.Name, Distance.ToString());
			writer.WriteAttributeString("TimeStamp", TimeStamp.ToString(CultureInfo.InvariantCulture));
			// BitConverter.ToString gives "0A-FF" for two bytes and an empty string for none;
			// ReadXml splits the empty string back into an empty array.
			writer.WriteAttributeString(SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.GPSAggrData.Name, BitConverter.ToString(GPSAggrData));
			writer.WriteEndElement();
		}

		/// <summary>
		/// The message is valid only when the base checks pass, the timestamp field reports valid,
		/// and the GPS built by ToGPS reports valid.
		/// </summary>
		public override bool IsValid
		{
			get { return base.IsValid && IsValidTimeStamp && ToGPS().IsValid; }
		}

		public GPS ToGPS()
		{
			// Heading is multiplied by 100.0 and cast to ushort. Status and error are fixed to OK
			// and NONE rather than read from the message.
			return new GPS(Speed, (ushort)(Heading*100.0), Latitude, Longitude, GPSStatus.OK, GPSError.NONE);
		}

		private string ToRMC()
		{
			return GPS.ToRMCFormat(Latitude, Longitude, SpeedUtils.SpeedKmHr(Speed), Heading, 'A');
		}
	}
}
