/*
 * Represents a unit-to-host calibration acknowledgement carrying three unsigned bias values and a
 * timestamp. It can be built from values, with each one placed in a typed field before
 * FieldsToBuffer runs. It can also be parsed from bytes, with empty fields of the same kinds added
 * in the same order before BufferToFields. The public properties expose the biases as ushort,
 * while the interface sees them as short. ReadXml and WriteXml carry all four values as attributes
 * of one element named after the command.
 */
using System;
using System.Globalization;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v57.Message;
using SOLRINEX.Framework.Protocol.Unit.v57.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v57.Messages.U2H;
using SOLRINEX.Framework.Utils.Time;

namespace SOLRINEX.Framework.Protocol.Unit.v57.Messages.U2H
{
	public class U2HCalibAckMessage : BaseU2HMessage,IU2HCalibAckMessage
	{
		private static readonly IBaseUnitCommand COMMAND= U2HMessages.Messages.CalibAck.Command;
		/// <summary>
		/// Public fixed size beyond the base message: the three bias sizes plus the constant terms.
		/// ConstantSize adds it to the base size, while the constructor takes its data length from
		/// COMMAND.DataLength.
		/// </summary>
		public static readonly int UNIT_U2H_CALIB_ACK_MESSAGE_SIZE = SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.XBias.Size +
																	SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.YBias.Size +
																	SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.ZBias.Size +
																	6 +
																	1;

		/// <summary>
		/// Default consructor
		/// </summary>
		public U2HCalibAckMessage() : this(0, 0, 0, 0, FastDateTime.Now) { /*Empty*/  }
		/// <summary>
		/// Fields are added in the same order as in the parsing constructor, so the two lists must
		/// change together. Unlike the GPS message, the timestamp here uses TimeStampField.
		/// </summary>
		public U2HCalibAckMessage(uint uiUnitId, ushort shXBias, ushort shYBias, ushort shZBias, DateTime dtTimeStamp)
			: base(COMMAND,COMMAND.DataLength, uiUnitId,false)
		{
			AddField(new UnitMessageFieldUShort(SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.XBias.Name, shXBias));
			AddField(new UnitMessageFieldUShort(SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.YBias.Name, shYBias));
			AddField(new UnitMessageFieldUShort(SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.ZBias.Name, shZBias));
			AddField(new TimeStampField(dtTimeStamp));
			FieldsToBuffer();
			}

		/// <summary>
		/// All four fields are added before BufferToFields is called.
		/// </summary>
		public U2HCalibAckMessage(byte[] bytarCalibAckMessage) : base(COMMAND,bytarCalibAckMessage,false)
		{
			AddField(new UnitMessageFieldUShort(SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.XBias.Name));
			AddField(new UnitMessageFieldUShort(SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.YBias.Name));
			AddField(new UnitMessageFieldUShort(SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.ZBias.Name));
			AddField(new TimeStampField("TimeStamp"));
			BufferToFields();
		}

		public ushort XBias
		{
			get { return (ushort) this[SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.XBias.Name].GetValue(); }
			set
			{
				((UnitMessageFieldUShort)this[SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.XBias.Name]).SetValue(value);
				FieldsToBuffer();
			}
		}
		public ushort YBias
		{
			get { return (ushort) this[SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.YBias.Name].GetValue(); }
			set
			{
				((UnitMessageFieldUShort)this[SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.YBias.Name]).SetValue(value);
				FieldsToBuffer();
			}
		}
		/// <summary>
		/// These interface views cast each ushort to short, so values above 32767 come out
		/// negative: 40000 reads as -25536 and 65535 as -1.
		/// </summary>
		short IU2HCalibAckMessage.XBias
		{
			get { return (short) XBias; }
		}

		short IU2HCalibAckMessage.YBias
		{
			get { return (short) YBias; }
		}

		short IU2HCalibAckMessage.ZBias
		{
			get { return (short) ZBias; }
		}

		public ushort ZBias
		{
			get { return (ushort) this[SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.ZBias.Name].GetValue(); }
			set
			{
				((UnitMessageFieldUShort)this[SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.ZBias.Name]).SetValue(value);
				FieldsToBuffer();
			}
		}
		/// <summary>
		/// The setter goes through TimeStampField.SetValue and then FieldsToBuffer, so the
		/// assignment made by ReadXml also reaches the buffer.
		/// </summary>
		public DateTime TimeStamp
		{
			get { return (DateTime) this["TimeStamp"].GetValue(); }
			set {
				((TimeStampField)this["TimeStamp"]).SetValue(value);
				FieldsToBuffer();
			}
		}

		public bool IsValidTimeStamp
		{
			get { return ((ITimeStampField)this["TimeStamp"]).IsValid; }
		}

		public override int ConstantSize
		{
			get { return base.ConstantSize + UNIT_U2H_CALIB_ACK_MESSAGE_SIZE; }
		}

		public override void ReadXml(System.Xml.XmlReader reader)
		{
			base.ReadXml(reader);
			reader.ReadToElement(COMMAND.Name);
			// A missing attribute makes UInt16.Parse throw, and any value outside 0 to 65535
			// throws an OverflowException.
			XBias = UInt16.Parse(reader.GetAttribute(SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.XBias.Name));
			YBias = UInt16.Parse(reader.GetAttribute(SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.YBias.Name));
			ZBias = UInt16.Parse(reader.GetAttribute(SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.ZBias.Name));
			// Parsed with invariant round-trip rules, matching the format used in WriteXml, so the
			// XML round-trips between machines regardless of culture.
			TimeStamp = DateTime.Parse(reader.GetAttribute("TimeStamp"), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
		}

		public override void WriteXml(System.Xml.XmlWriter writer)
		{
			base.WriteXml(writer);
			writer.WriteStartElement(COMMAND.Name);
			writer.WriteAttributeString(SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.XBias.Name, XBias.ToString());
			writer.WriteAttributeString(SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.YBias.Name, YBias.ToString());
			writer.WriteAttributeString(SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.ZBias.Name, ZBias.ToString());
			// The "o" format keeps every tick and the DateTime kind, with a Z suffix for UTC
			// values and an offset for local ones.
			writer.WriteAttributeString("TimeStamp", TimeStamp.ToString("o", CultureInfo.InvariantCulture));
			writer.WriteEndElement();
		}
	}
}
