/*
 * Builds and decodes a fixed-size unit-to-host message for a no-seatbelt event, carrying a source
 * byte, a unit session number and three locations: start, maximum and end. The value constructor
 * adds the five fields and serializes them with FieldsToBuffer. The byte constructor adds empty
 * fields in the same order and decodes them with BufferToFields. Each private setter updates one
 * field and re-serializes the buffer. The end location serves as the message's Location, so the
 * timestamp and its validity are taken from it. ReadXml and WriteXml map the source and session
 * number to attributes and each location to a nested element.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v5.Message;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;
using static SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H
{
	public class U2HNoSeatbeltMessage : BaseU2HMessage, IU2HNoSeatbeltMessage
	{
		/// <summary>
		/// Every part of this body has a fixed size, so the same value is passed to the base as the
		/// message length and added in ConstantSize.
		/// </summary>
		protected static readonly int UNIT_U2H_NO_SEATBELT_END_MESSAGE_SIZE = 1 +
																			  Fields.Source.Size + //Source
																			  SSN.Size + //SSN
																			  StartLocationData.Size + //StartLocationData
																			  MaxLocationData.Size + //MaxLocationData
																			  EndLocationData.Size; //EndLocationData

		static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.NoSeatbelt.Command;

		/// <summary>
		/// The default message has zero ids and null for all three locations.
		/// </summary>
		public U2HNoSeatbeltMessage() : this(0, 0, 0, null, null, null)
		{
		}

		public U2HNoSeatbeltMessage(uint uiUnitId, byte source, ushort unitSessionNumber, Interface.Messages.U2H.ILocation startLocation, Interface.Messages.U2H.ILocation maxLocation,
									Interface.Messages.U2H.ILocation endLocation) : base(COMMAND, (short) UNIT_U2H_NO_SEATBELT_END_MESSAGE_SIZE, uiUnitId, false)
		{
			AddField(new UnitMessageFieldByte(Fields.Source.Name, source));
			AddField(new UnitMessageFieldUShort(Fields.SSN.Name, unitSessionNumber));
			AddField(new LocationDataField(Fields.StartLocationData.Name, startLocation));
			AddField(new LocationDataField(Fields.MaxLocationData.Name, maxLocation));
			AddField(new LocationDataField(Fields.EndLocationData.Name, endLocation));

			FieldsToBuffer();
		}

		/// <summary>
		/// The fields are added in the same order as in the value constructor, so BufferToFields
		/// decodes them from the same offsets.
		/// </summary>
		public U2HNoSeatbeltMessage(byte[] noSeatbeltEndMessage) : base(COMMAND, noSeatbeltEndMessage, false)
		{
			AddField(new UnitMessageFieldByte(Fields.Source.Name));
			AddField(new UnitMessageFieldUShort(Fields.SSN.Name));
			AddField(new LocationDataField(Fields.StartLocationData.Name));
			AddField(new LocationDataField(Fields.MaxLocationData.Name));
			AddField(new LocationDataField(Fields.EndLocationData.Name));

			BufferToFields();
		}


		public byte Source
		{
			get { return (byte) this[Fields.Source.Name].GetValue(); }
			private set
			{
				((UnitMessageFieldByte) this[Fields.Source.Name]).SetValue(value);
				FieldsToBuffer();
			}
		}

		public int UnitSessionSN
		{
			get { return Convert.ToInt32(this[Fields.SSN.Name].GetValue()); }
			private set
			{
				((UnitMessageFieldUShort) this[Fields.SSN.Name]).SetValue((UInt16) value);
				FieldsToBuffer();
			}
		}

		#region ILocationMessage Members

		/// <summary>
		/// Callers that only know about one location get the end point of the event.
		/// </summary>
		public Interface.Messages.U2H.ILocation Location
		{
			get { return EndLocation; }
		}

		#endregion

		#region IU2HNoSeatbeltMessage members

		public ILocation StartLocation
		{
			get { return (ILocation)this[Fields.StartLocationData.Name].GetValue(); }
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
			get { return (ILocation)this[Fields.EndLocationData.Name].GetValue(); }
			private set
			{
				((LocationDataField) this[Fields.EndLocationData.Name]).SetValue(value);
				FieldsToBuffer();
			}
		}

		#endregion

		#region ITimeStampMessage Members

		public DateTime TimeStamp
		{
			// Goes through Location, which is the end location, so the start and maximum
			// timestamps are neither read nor changed.
			get { return Location.Timestamp; }
			// The end location is a decoded copy, so it is changed and written back through
			// EndLocation, which re-serializes the buffer.
			set { var endLocation = EndLocation; endLocation.Timestamp = value; EndLocation = endLocation; }
		}

		#endregion

		#region Overriden Members

		public override int ConstantSize
		{
			get { return base.ConstantSize + UNIT_U2H_NO_SEATBELT_END_MESSAGE_SIZE; }
		}

		public override bool IsValid
		{
			// Only the end location's timestamp is checked; the start and maximum locations play
			// no part in validity.
			get { return base.IsValid && IsValidTimeStamp; }
		}

		#endregion

		#region ITimeStampMessage Members

		public bool IsValidTimeStamp
		{
			get { return Location.IsValidTimestamp; }
		}

		#endregion

		#region Implementation of IXmlSerializable

		/// <summary>
		/// Reads the source, the session number and then the start, maximum and end locations, in
		/// the order WriteXml writes them; each assignment re-serializes the buffer.
		/// </summary>
		public override void ReadXml(XmlReader reader)
		{
			base.ReadXml(reader);
			reader.ReadToElement(COMMAND.Name);

			// byte.Parse throws for a missing attribute or a value outside 0 to 255.
			Source = byte.Parse(reader.GetAttribute(Fields.Source.Name));
			UnitSessionSN = int.Parse(reader.GetAttribute(Fields.SSN.Name));

			reader.ReadToElement(Fields.StartLocationData.Name);
			var startLoc = new Location();
			startLoc.ReadXml(reader);
			StartLocation = startLoc;

			reader.ReadToElement(Fields.MaxLocationData.Name);
			var maxLoc = new Location();
			maxLoc.ReadXml(reader);
			MaxLocation = maxLoc;

			reader.ReadToElement(Fields.EndLocationData.Name);
			var endLoc = new Location();
			endLoc.ReadXml(reader);
			EndLocation = endLoc;
		}

		/// <summary>
		/// Each location is written inside its own named element within the command element,
		/// matching the names ReadXml looks for.
		/// </summary>
		public override void WriteXml(XmlWriter writer)
		{
			base.WriteXml(writer);
			writer.WriteStartElement(COMMAND.Name);

			writer.WriteAttributeString(Fields.Source.Name, Source.ToString());
			writer.WriteAttributeString(Fields.SSN.Name, UnitSessionSN.ToString());

			writer.WriteStartElement(Fields.StartLocationData.Name);
			((IXmlSerializable) StartLocation).WriteXml(writer);
			writer.WriteEndElement();

			writer.WriteStartElement(Fields.MaxLocationData.Name);
			((IXmlSerializable) MaxLocation).WriteXml(writer);
			writer.WriteEndElement();

			writer.WriteStartElement(Fields.EndLocationData.Name);
			((IXmlSerializable) EndLocation).WriteXml(writer);
			writer.WriteEndElement();

			writer.WriteEndElement();
		}

		#endregion
	}
}
