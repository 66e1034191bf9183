/*
 * Builds and decodes a unit-to-host message that carries a unit session number, a variable-length
 * ECM text and one location. A message is built either from values, where the fields are added and
 * then serialized with FieldsToBuffer, or from received bytes, where empty fields are added and
 * then filled by BufferToFields. Each private setter writes its field and re-serializes, so the
 * byte buffer stays in step with the properties. The timestamp and its validity come from the
 * location field, and the XML methods read and write the same three fields.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using SOLRINEX.Framework.Protocol.Base.Interface.Exceptions;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v5.Message;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;
using static SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields;
using SOLRINEX.Framework.Utils;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H
{
	public class U2HECMDataMessage : BaseU2HMessage, IU2HECMDataMessage
	{
		/// <summary>
		/// Fixed part of the body only; the ECM text is left out because its length differs per
		/// message and is added in each constructor.
		/// </summary>
		protected static readonly int UNIT_U2H_ECM_DATA_MESSAGE_SIZE = 1 +
																	   SSN.Size + //SSN
																	   LocationData.Size; //Location

		static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.EcmData.Command;

		public U2HECMDataMessage() : this(0, 0, String.Empty, null)
		{
		}

		/// <summary>
		/// The length passed to the base is the fixed part plus the text length, so a 12-character
		/// ecmData gives UNIT_U2H_ECM_DATA_MESSAGE_SIZE + 12; ecmData cannot be null because its
		/// Length is read here.
		/// </summary>
		public U2HECMDataMessage(uint uiUnitId, UInt16 unitSessionNumber, String ecmData, ILocation location)
			: base(COMMAND, (Int16) (UNIT_U2H_ECM_DATA_MESSAGE_SIZE + ecmData.Length), uiUnitId, false)
		{
			AddField(new UnitMessageFieldUShort(Fields.SSN.Name, unitSessionNumber));
			AddField(new UnitMessageFieldString(Fields.EcmData.Name, (Int16)ecmData.Length, ecmData));
			AddField(new LocationDataField(Fields.LocationData.Name, location));
			FieldsToBuffer();
		}

		public U2HECMDataMessage(byte[] ecmDataMessage) : base(COMMAND, ecmDataMessage, false)
		{
			// The buffer must be longer than the fixed size, so a buffer that holds no ECM text at
			// all is rejected.
			if (ecmDataMessage.Length <= ConstantSize)
			{
				throw new SOLRINEXProtocolException("Buffer length is too short", ecmDataMessage);
			}

			AddField(new UnitMessageFieldUShort(Fields.SSN.Name));
			// The text length is whatever remains after the fixed part, e.g. a 60-byte buffer with
			// a ConstantSize of 40 yields 20 bytes of ECM text.
			AddField(new UnitMessageFieldString(Fields.EcmData.Name, (Int16) (ecmDataMessage.Length - ConstantSize), (Int16) (ecmDataMessage.Length - ConstantSize)));
			AddField(new LocationDataField(Fields.LocationData.Name));
			BufferToFields();
		}

		#region IU2HECMDataMessage Members

		public IDictionary<string, object> EcmData
		{
			// Rebuilt from the raw text on every read, so changes to EcmRawData show up here.
			get { return Common.SplitCsvKvp(EcmRawData); }
		}

		public string EcmRawData
		{
			get { return (string)this[Fields.EcmData.Name].GetValue(); }
			private set{ ((UnitMessageFieldString)this[Fields.EcmData.Name]).SetValue(value, false); FieldsToBuffer(); }
		}

		public int UnitSessionSN
		{
			get { return Convert.ToInt32(this[Fields.SSN.Name].GetValue()); }
			private set { ((UnitMessageFieldUShort)this[Fields.SSN.Name]).SetValue((UInt16)value); FieldsToBuffer(); }
		}
		#endregion

		#region ILocationMessage Members
		public ILocation Location
		{
			get { return (ILocation) this[Fields.LocationData.Name].GetValue(); }
			private set 
			{ 
				((LocationDataField)this[Fields.LocationData.Name]).SetValue(value);
				FieldsToBuffer();
			}
		}
		#endregion

		#region Overriden Members

		public override int ConstantSize
		{
			get { return base.ConstantSize + UNIT_U2H_ECM_DATA_MESSAGE_SIZE; }
		}

		public override bool IsValid
		{
			// A message is only valid if the base checks pass and the location carries a valid
			// timestamp.
			get { return base.IsValid && IsValidTimeStamp; }
		}


		#endregion

		#region ITimeStampMessage Members

		public DateTime TimeStamp
		{
			get { return Location.Timestamp; }
			// The location is fetched, its timestamp changed, and then assigned back, because only
			// the Location setter writes it into the buffer.
			set { var location = Location; location.Timestamp = value; Location = location; }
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
		/// Reads the base part first and then this command's element; each setter call
		/// re-serializes the buffer, and int.Parse throws if the SSN attribute is missing or not
		/// numeric.
		/// </summary>
		public override void ReadXml(XmlReader reader)
		{
			base.ReadXml(reader);
			reader.ReadToElement(COMMAND.Name);

			UnitSessionSN = int.Parse(reader.GetAttribute(Fields.SSN.Name));
			EcmRawData = reader.GetAttribute(Fields.EcmData.Name);

			reader.ReadToElement(Fields.LocationData.Name);
			var location = new Location();
			location.ReadXml(reader);
			Location = location;
		}

		/// <summary>
		/// Writes the SSN and ECM text as attributes of the command element, with the location
		/// nested in its own element, which is the layout ReadXml expects.
		/// </summary>
		public override void WriteXml(XmlWriter writer)
		{
			base.WriteXml(writer);
			writer.WriteStartElement(COMMAND.Name);

			writer.WriteAttributeString(Fields.SSN.Name, UnitSessionSN.ToString());
			writer.WriteAttributeString(Fields.EcmData.Name, EcmRawData);

			writer.WriteStartElement(Fields.LocationData.Name);
			((IXmlSerializable) Location).WriteXml(writer);
			writer.WriteEndElement();

			writer.WriteEndElement();
		}

		#endregion
	}
}
