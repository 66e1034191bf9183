/*
 * Models the unit-to-host reply to a read: a start address, a variable-length block of data bytes
 * and a timestamp. Because the data block has no fixed size, its length is derived. When building,
 * the declared length is the fixed part plus the data length. When decoding, the data field's
 * length is the buffer length minus ConstantSize. Private setters and the public TimeStamp setter
 * write their field and then re-encode the buffer. The XML form stores everything as attributes,
 * the data as Base64.
 */
using System;
using System.Globalization;
using System.Xml;
using System.Xml.Serialization;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v57.Message;
using SOLRINEX.Framework.Protocol.Unit.v57.Message.Field;
using SOLRINEX.Framework.Utils.Time;
using Fields = SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields;

// ReSharper disable once CheckNamespace
namespace SOLRINEX.Framework.Protocol.Unit.v57.Messages.U2H
{
	public class U2HReadResponseMessage : BaseU2HMessage, IU2HReadResponseMessage
	{
		private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.ReadResponse.Command;

		// sizeof(int) + 6 (for timestamp) + sizeof(byte)
		private static readonly int UNIT_U2H_READ_RESPONSE_MESSAGE_SIZE = Fields.StartAddress.Size + 6 + 1;

		/// <summary>
		/// Builds an empty message: no data bytes, the current time, and unit id and address zero.
		/// </summary>
		public U2HReadResponseMessage()
			: this(0, 0, new byte[0], FastDateTime.Now)
		{
		}

		/// <summary>
		/// The declared length is StartAddress.Size + 7 plus the data, so 10 data bytes give
		/// StartAddress.Size + 17.
		/// </summary>
		public U2HReadResponseMessage(uint uiUnitId, int iStartAddress, byte[] bytarData, DateTime dtTimeStamp)
			: base(COMMAND, (short) (UNIT_U2H_READ_RESPONSE_MESSAGE_SIZE + bytarData.Length), uiUnitId, false)
		{
			AddField(new UnitMessageFieldInt(Fields.StartAddress.Name, iStartAddress));
			AddField(new UnitMessageFieldBuffer(Fields.ResponseData.Name, bytarData));
			AddField(new TimeStampField(dtTimeStamp));
			FieldsToBuffer();
		}

		public U2HReadResponseMessage(byte[] bytarReadResponseMessage)
			: base(COMMAND, bytarReadResponseMessage, false)
		{
			AddField(new UnitMessageFieldInt(Fields.StartAddress.Name));
			// The data length is whatever the buffer holds beyond the fixed part: a 30-byte buffer
			// with ConstantSize 25 yields 5 data bytes.
			AddField(
				new UnitMessageFieldBuffer(Fields.ResponseData.Name,
										   bytarReadResponseMessage.Length - ConstantSize));
			// The literal "TimeStamp" is also the key used by the indexer lookups and the XML
			// attribute below, so all must match.
			AddField(new TimeStampField("TimeStamp"));
			BufferToFields();
		}

		public int StartAddress
		{
			get { return (int) this[Fields.StartAddress.Name].GetValue(); }
			private set
			{
				((UnitMessageFieldInt) this[Fields.StartAddress.Name]).SetValue(value);
				FieldsToBuffer();
			}
		}

		public byte[] Data
		{
			get { return ((byte[]) this[Fields.ResponseData.Name].GetValue()); }
			private set
			{
				((UnitMessageFieldBuffer) this[Fields.ResponseData.Name]).SetValue(value);
				FieldsToBuffer();
			}
		}

		public byte DataCount
		{
			// Cast to byte, so data longer than 255 bytes wraps: 300 bytes report 44.
			get { return (byte) Data.Length; }
		}

		/// <summary>
		/// Unlike the other fields, the timestamp can be changed from outside; each change
		/// re-encodes the buffer.
		/// </summary>
		public DateTime TimeStamp
		{
			get { return (DateTime) this["TimeStamp"].GetValue(); }
			set
			{
				((TimeStampField) this["TimeStamp"]).SetValue(value);
				FieldsToBuffer();
			}
		}

		public bool IsValidTimeStamp
		{
			get { return ((ITimeStampField) this["TimeStamp"]).IsValid; }
		}

		public override int ConstantSize
		{
			get { return base.ConstantSize + UNIT_U2H_READ_RESPONSE_MESSAGE_SIZE; }
		}

		public override void ReadXml(XmlReader reader)
		{
			base.ReadXml(reader);
			reader.ReadToElement(Command.Name);
			// Base64 decoding reverses the encoding in WriteXml and throws on malformed or missing
			// text.
			Data = Convert.FromBase64String(reader.GetAttribute(Fields.ResponseData.Name));
			StartAddress = int.Parse(reader.GetAttribute(Fields.StartAddress.Name));
			TimeStamp = DateTime.Parse(reader.GetAttribute("TimeStamp"), CultureInfo.InvariantCulture);
		}


		public override void WriteXml(XmlWriter writer)
		{
			base.WriteXml(writer);
			writer.WriteStartElement(Command.Name);
			writer.WriteAttributeString(Fields.ResponseData.Name, Convert.ToBase64String(Data));
			writer.WriteAttributeString(Fields.StartAddress.Name, StartAddress.ToString());
			// Written with the invariant culture, which is how ReadXml parses it back.
			writer.WriteAttributeString("TimeStamp", TimeStamp.ToString(CultureInfo.InvariantCulture));
			writer.WriteEndElement();
		}
	}
}
