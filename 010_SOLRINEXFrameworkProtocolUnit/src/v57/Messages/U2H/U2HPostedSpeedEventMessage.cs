/*
 * Models the unit-to-host posted-speed event: a unit session number, a speed limit, a limit type
 * and three location records for start, maximum and end. As in the other unit messages, one
 * constructor encodes given values into the buffer and the byte[] constructor decodes a received
 * buffer into the same fields. Each private setter writes its field and then calls FieldsToBuffer,
 * so field values and buffer stay in step. Location, TimeStamp and IsValid all read the end
 * location. The XML form puts the scalar fields in attributes and each location in its own child
 * element.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v57.Message;
using SOLRINEX.Framework.Protocol.Unit.v57.Message.Field;
using Fields = SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields;

// ReSharper disable once CheckNamespace
namespace SOLRINEX.Framework.Protocol.Unit.v57.Messages.U2H
{
	public class U2HPostedSpeedEventMessage : BaseU2HMessage, IU2HPostedSpeedEventMessage
	{
		private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.PostedSpeed.Command;
		// sizeof(BYTE) + SSN.Size + SpeedLimit.Size + SpeedLimitType.Size + StartLocationData.Size + MaxLocationData.Size + EndLocationData.Size
		protected static readonly int UNIT_U2H_POSTED_SPEED_MESSAGE_SIZE = 1 + Fields.SSN.Size + Fields.SpeedLimit.Size +
																		  Fields.SpeedLimitType.Size + Fields.StartLocationData.Size +
																		  Fields.MaxLocationData.Size + Fields.EndLocationData.Size;

		public U2HPostedSpeedEventMessage()
			: this(0, 0, 0, 0, null, null, null)
		{
		}

		/// <summary>
		/// The declared data length is this class's computed size, not COMMAND.DataLength.
		/// </summary>
		public U2HPostedSpeedEventMessage(uint uiUnitId, ushort unitSessionNumber, byte speedLimit,
										  byte speedLimitType,
										  ILocation startLocation, ILocation maxLocation, ILocation endLocation)
			: base(COMMAND, (short) UNIT_U2H_POSTED_SPEED_MESSAGE_SIZE, uiUnitId, false)
		{
			// Both constructors register the same six fields in the same order; keep the two lists
			// matched when changing either.
			AddField(new UnitMessageFieldUShort(Fields.SSN.Name, unitSessionNumber));
			AddField(new UnitMessageFieldByte(Fields.SpeedLimit.Name, speedLimit));
			AddField(new UnitMessageFieldByte(Fields.SpeedLimitType.Name, speedLimitType));
			AddField(new LocationDataField(Fields.StartLocationData.Name, startLocation));
			AddField(new LocationDataField(Fields.MaxLocationData.Name, maxLocation));
			AddField(new LocationDataField(Fields.EndLocationData.Name, endLocation));
			FieldsToBuffer();
		}

		/// <summary>
		/// The field objects start empty and get their values from the received bytes in
		/// BufferToFields.
		/// </summary>
		public U2HPostedSpeedEventMessage(byte[] postedSpeedMessage)
			: base(COMMAND, postedSpeedMessage, false)
		{
			AddField(new UnitMessageFieldUShort(Fields.SSN.Name));
			AddField(new UnitMessageFieldByte(Fields.SpeedLimit.Name));
			AddField(new UnitMessageFieldByte(Fields.SpeedLimitType.Name));
			AddField(new LocationDataField(Fields.StartLocationData.Name));
			AddField(new LocationDataField(Fields.MaxLocationData.Name));
			AddField(new LocationDataField(Fields.EndLocationData.Name));
			BufferToFields();
		}

		public byte SpeedLimit
		{
			get { return (byte) this[Fields.SpeedLimit.Name].GetValue(); }
			private set
			{
				((UnitMessageFieldByte) this[Fields.SpeedLimit.Name]).SetValue(value);
				FieldsToBuffer();
			}
		}

		public int UnitSessionSN
		{
			// The ushort field is widened to int here, and the setter narrows it back, so a value
			// above 65535 wraps: 70000 is stored as 4464.
			get { return Convert.ToInt32(this[Fields.SSN.Name].GetValue()); }
			private set
			{
				((UnitMessageFieldUShort) this[Fields.SSN.Name]).SetValue((ushort) value);
				FieldsToBuffer();
			}
		}

		public byte SpeedLimitType
		{
			get { return (byte) this[Fields.SpeedLimitType.Name].GetValue(); }
			private set
			{
				((UnitMessageFieldByte) this[Fields.SpeedLimitType.Name]).SetValue(value);
				FieldsToBuffer();
			}
		}

		/// <summary>
		/// The event's single reported position is its end location.
		/// </summary>
		public ILocation Location
		{
			get { return EndLocation; }
		}

		public ILocation StartLocation
		{
			get { return (ILocation) this[Fields.StartLocationData.Name].GetValue(); }
			private set
			{
				((LocationDataField) this[Fields.StartLocationData.Name]).SetValue(value);
				FieldsToBuffer();
			}
		}

		public ILocation MaxLocation
		{
			get { return (ILocation) this[Fields.MaxLocationData.Name].GetValue(); }
			private set
			{
				((LocationDataField) this[Fields.MaxLocationData.Name]).SetValue(value);
				FieldsToBuffer();
			}
		}

		public ILocation EndLocation
		{
			get { return (ILocation) this[Fields.EndLocationData.Name].GetValue(); }
			private set
			{
				((LocationDataField) this[Fields.EndLocationData.Name]).SetValue(value);
				FieldsToBuffer();
			}
		}

		public override bool IsValid
		{
			// Adds the end location's timestamp check to the base validity test.
			get { return base.IsValid && IsValidTimeStamp; }
		}

		public DateTime TimeStamp
		{
			get { return Location.Timestamp; }
			// The end location is a decoded copy, so it is changed and written back through
			// EndLocation, which rebuilds the buffer.
			set
			{
				ILocation endLocation = EndLocation;
				endLocation.Timestamp = value;
				EndLocation = endLocation;
			}
		}

		public bool IsValidTimeStamp
		{
			// Reads the end location's own timestamp validity, the same check IsValid uses.
			get { return Location.IsValidTimestamp; }
		}

		public override void ReadXml(XmlReader reader)
		{
			base.ReadXml(reader);
			reader.ReadToElement(COMMAND.Name);
			// Each setter re-encodes the buffer, so the message stays consistent after every
			// attribute is applied.
			SpeedLimit = byte.Parse(reader.GetAttribute(Fields.SpeedLimit.Name));
			UnitSessionSN = int.Parse(reader.GetAttribute(Fields.SSN.Name));
			SpeedLimitType = byte.Parse(reader.GetAttribute(Fields.SpeedLimitType.Name));


			// Each location child is read into a new Location and stored through its setter, in
			// the same start, max, end order that WriteXml writes them.
			reader.ReadToElement(Fields.StartLocationData.Name);
			var start = new Location();
			start.ReadXml(reader);
			StartLocation = start;

			reader.ReadToElement(Fields.MaxLocationData.Name);
			var max = new Location();
			max.ReadXml(reader);
			MaxLocation = max;

			reader.ReadToElement(Fields.EndLocationData.Name);
			var end = new Location();
			end.ReadXml(reader);
			EndLocation = end;
		}

		public override void WriteXml(XmlWriter writer)
		{
			base.WriteXml(writer);
			writer.WriteStartElement(COMMAND.Name);
			writer.WriteAttributeString(Fields.SpeedLimit.Name, SpeedLimit.ToString());
			writer.WriteAttributeString(Fields.SSN.Name, UnitSessionSN.ToString());
			writer.WriteAttributeString(Fields.SpeedLimitType.Name, SpeedLimitType.ToString());

			// Location elements are nested inside the command element opened above.
			writer.WriteStartElement(Fields.StartLocationData.Name);
			StartLocation.WriteXml(writer);
			writer.WriteEndElement();

			writer.WriteStartElement(Fields.MaxLocationData.Name);
			MaxLocation.WriteXml(writer);
			writer.WriteEndElement();

			writer.WriteStartElement(Fields.EndLocationData.Name);
			EndLocation.WriteXml(writer);
			writer.WriteEndElement();
			// This second close ends the command element; the one before it closes the
			// end-location element.
			writer.WriteEndElement();
		}
	}
}
