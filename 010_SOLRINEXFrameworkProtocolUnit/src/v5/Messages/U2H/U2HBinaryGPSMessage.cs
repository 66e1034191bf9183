/*
 * Builds and parses the unit-to-host binary GPS report, which holds a session number, latitude,
 * longitude, speed, a one-byte heading and a Unix timestamp. The value constructor adds populated
 * fields and packs them with FieldsToBuffer. The byte-array constructor adds empty fields in the
 * same order and unpacks them with BufferToFields, so the add order fixes the layout. Each private
 * setter changes one field and repacks the buffer; ReadXml relies on this. The heading is stored
 * halved, so only even degrees survive a round trip.
 */
using System;
using System.Globalization;
using System.Xml;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v5.Message;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;
using SOLRINEX.Framework.Utils;
using SOLRINEX.Framework.Utils.Time;
using static SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields;
using SOLRINEX.Framework.Protocol.Unit.Message.Field;
using MessageFields = SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H
{
	public class U2HBinaryGPSMessage : BaseU2HMessage, IU2HBinaryGPSMessage
	{
		#region Constructor
		/// <summary>
		/// Heading 0..359 is divided by this to fit a byte (0..179). Odd values lose one degree:
		/// 271 is stored as 135 and read back as 270.
		/// </summary>
		private const int HEADING_DIVIDER = 2;

		public U2HBinaryGPSMessage()
			: this(0, 0, 0, 0, 0, 0, FastDateTime.Now)
		{
		}

		/// <summary>
		/// The cast to short truncates any fractional heading before it is halved.
		/// </summary>
		public U2HBinaryGPSMessage(uint uiUnitId, ushort unitSessionNumber, GPS gps, DateTime dtTimeStamp)
			: this(uiUnitId, unitSessionNumber, gps.Latitude, gps.Longitude, gps.Speed, (short)gps.HeadingDecDeg, dtTimeStamp)
		{

		}

		public U2HBinaryGPSMessage(uint uiUnitId, ushort unitSessionNumber, int latitude, int longitude,
			ushort speed, short heading, DateTime dtTimeStamp)
			: base(COMMAND, (short)UNIT_U2H_GPS_MESSAGE_SIZE, uiUnitId)
		{
			AddField(new UnitMessageFieldUShort(SSN.Name, unitSessionNumber));
			AddField(new UnitMessageFieldInt(MessageFields.Latitude.Name, latitude));
			AddField(new UnitMessageFieldInt(MessageFields.Longitude.Name, longitude));
			AddField(new UnitMessageFieldUShort(MessageFields.Speed.Name, speed));
			// Integer division truncates: 359 becomes 179.
			AddField(new UnitMessageFieldByte(MessageFields.Heading.Name, (byte)(heading / HEADING_DIVIDER)));
			AddField(new UnixTimeStampField(dtTimeStamp));

			// Update the standart fields to the buffer
			FieldsToBuffer();
		}

		/// <summary>
		/// Fields must be added in the same order as in the value constructor, which matches the
		/// offsets in the property summaries, so BufferToFields reads each field from the right
		/// place.
		/// </summary>
		public U2HBinaryGPSMessage(byte[] bytarGPSMessage)
			: base(COMMAND, bytarGPSMessage)
		{
			AddField(new UnitMessageFieldUShort(SSN.Name));
			AddField(new UnitMessageFieldInt(MessageFields.Latitude.Name));
			AddField(new UnitMessageFieldInt(MessageFields.Longitude.Name));
			AddField(new UnitMessageFieldUShort(MessageFields.Speed.Name));
			AddField(new UnitMessageFieldByte(MessageFields.Heading.Name));
			AddField(new UnixTimeStampField("TimeStamp"));

			// Update the standart fields to the buffer
			BufferToFields();
		}
		#endregion

		#region Properties
		private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.BinaryGPS.Command;

		/// <summary>
		/// Gets[UnitSessionSN:ushort:2] = 0 - unitSessionSN: 0x0000-0xffff
		/// </summary>
		public int UnitSessionSN
		{
			// The ushort field is widened to int for the public property.
			get { return Convert.ToInt32(this[SSN.Name].GetValue()); }
			// Repacking after each change keeps Buffer consistent with the fields, which matters
			// because ReadXml sets several properties one after another.
			private set
			{
				((UnitMessageFieldUShort)this[SSN.Name]).SetValue((ushort)value);
				FieldsToBuffer();
			}
		}

		/// <summary>
		/// Gets[Latitude:int:4] = 2 - Current Latitude ISO: Actually 0.000001 of a degree. North is positive and south is negative.
		/// </summary>
		public int Latitude
		{
			get { return (int)this[MessageFields.Latitude.Name].GetValue(); }
			private set
			{
				((UnitMessageFieldInt)this[MessageFields.Latitude.Name]).SetValue(value);
				FieldsToBuffer();
			}
		}

		/// <summary>
		/// Gets[Longitude:int:4] = 6 - Current Longitude: Actually 0.000001 of a degree.
		/// </summary>
		public int Longitude
		{
			get { return (int)this[MessageFields.Longitude.Name].GetValue(); }
			private set
			{
				((UnitMessageFieldInt)this[MessageFields.Longitude.Name]).SetValue(value);
				FieldsToBuffer();
			}
		}

		/// <summary>
		/// Gets[Speed:uint16:2] = 10 - Gps speed in kilometer.
		/// </summary>
		public ushort Speed
		{
			get { return (ushort)this[MessageFields.Speed.Name].GetValue(); }
			private set
			{
				((UnitMessageFieldUShort)this[MessageFields.Speed.Name]).SetValue(value);
				FieldsToBuffer();
			}
		}

		/// <summary>
		/// Gets[Heading:byte:1] = 12 - Heading in decimal degree.
		/// </summary>
		public short Heading
		{
			// Doubles the stored byte, so a stored 135 is reported as 270.
			get { return (short)(HEADING_DIVIDER * (byte)this[MessageFields.Heading.Name].GetValue()); }
			private set
			{
				((UnitMessageFieldByte)this[MessageFields.Heading.Name]).SetValue((byte)(value / HEADING_DIVIDER));
				FieldsToBuffer();
			}
		}

		/// <summary>
		/// (RMC) Recommended Minimum Specific GPS/TRANSIT Data
		/// </summary>
		public string GPSRMC
		{
			// Rebuilt from the current fields on every read.
			get { return ToRMC(); }
		}

		/// <summary>
		/// Units sent data timestamp.
		/// Valid range is: 01/01/1980 - 06/08/2097 
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
		public DateTime TimeStamp
		{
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

		public bool IsValidTimeStamp
		{
			get { return ((ITimeStampField)this["TimeStamp"]).IsValid; }
		}

		public override int ConstantSize
		{
		    get
		    {
		        // Adds the GPS payload size to the base message's fixed size.
		        return base.ConstantSize + UNIT_U2H_GPS_MESSAGE_SIZE;
		    }
		}
		#endregion

		#region Xml Members

		/// <summary>
		/// Attributes are read from the element named after the command. int.Parse throws if an
		/// attribute is missing, because GetAttribute then returns null.
		/// </summary>
		public override void ReadXml(XmlReader reader)
		{
			base.ReadXml(reader);
			reader.ReadToElement(COMMAND.Name);

            UnitSessionSN = int.Parse(reader.GetAttribute(SSN.Name));
            Latitude = int.Parse(reader.GetAttribute(MessageFields.Latitude.Name));
            Longitude = int.Parse(reader.GetAttribute(MessageFields.Longitude.Name));
            Speed = ushort.Parse(reader.GetAttribute(MessageFields.Speed.Name));
            // The attribute holds the doubled heading that WriteXml wrote, and the setter halves
            // it again, so a read–write cycle does not drift.
            Heading = short.Parse(reader.GetAttribute(MessageFields.Heading.Name));
            // DateTime.Parse uses the invariant culture, matching the ToString written by WriteXml
            // on any machine.
            TimeStamp = DateTime.Parse(reader.GetAttribute("TimeStamp"), CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Writes the same attribute names that ReadXml expects, inside an element named after the
		/// command.
		/// </summary>
		public override void WriteXml(XmlWriter writer)
		{
			base.WriteXml(writer);

			writer.WriteStartElement(COMMAND.Name);
            writer.WriteAttributeString(SSN.Name, UnitSessionSN.ToString());
            writer.WriteAttributeString(MessageFields.Latitude.Name, Latitude.ToString());
            writer.WriteAttributeString(MessageFields.Longitude.Name, Longitude.ToString());
            writer.WriteAttributeString(MessageFields.Speed.Name, Speed.ToString());
            writer.WriteAttributeString(MessageFields.Heading.Name, Heading.ToString());
            writer.WriteAttributeString("TimeStamp", TimeStamp.ToString(CultureInfo.InvariantCulture));
			writer.WriteEndElement();
		}
		#endregion

		#region Methods
		/// <summary>
		/// Sum of the field sizes plus the literals 1 and 4. With the sizes in the property
		/// summaries (2+4+4+2+1), this is 1+13+4 = 18.
		/// </summary>
		private static readonly int UNIT_U2H_GPS_MESSAGE_SIZE = 1 + SSN.Size + MessageFields.Latitude.Size + MessageFields.Longitude.Size +
		                                                        MessageFields.Speed.Size + MessageFields.Heading.Size + 4;

	    public override bool IsValid
	    {
	        get
	        {
	            // Valid only when the base checks pass, the timestamp field reports valid, and the
	            // GPS built from the fields is valid.
	            return base.IsValid
	                   && IsValidTimeStamp
	                   && ToGPS().IsValid;
	        }
	    }

	    public GPS ToGPS()
		{
			// Heading is scaled by 100 for GPS, so 270 becomes 27000.
			return new GPS(Speed, (ushort)(Heading * 100.0), Latitude, Longitude, GPSStatus.OK, GPSError.NONE);
		}

		private string ToRMC()
		{
			// Speed is converted by SpeedUtils.SpeedKmHr and the status character is 'A'.
			return GPS.ToRMCFormat(Latitude, Longitude, SpeedUtils.SpeedKmHr(Speed), Heading, 'A');
		}
		#endregion
	}
}
