/*
 * Builds and parses the unit-to-host debug log message, which holds a variable-length text field
 * followed by a timestamp. The value constructor sizes the message as the constant 7 plus the text
 * length. The byte-array constructor derives the text length as the buffer length minus
 * ConstantSize and then unpacks with BufferToFields. Both constructors add the text field first
 * and the timestamp second. The XML members mirror each other and parse times with the invariant
 * culture.
 */
using System;
using System.Globalization;
using System.Xml;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.Message;
using SOLRINEX.Framework.Protocol.Unit.v5.Message;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;
using static SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields;
using SOLRINEX.Framework.Utils;
using SOLRINEX.Framework.Utils.Time;
using MessageFields = SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields;


namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H
{
	public class U2HLogDebugMessage : BaseU2HMessage, IU2HLogDebugMessage
	{
		#region Constructor
		/// <summary>
		/// Fixed part of the payload besides the text. It is added to the text length when sizing
		/// and included in ConstantSize.
		/// </summary>
		protected const int UNIT_U2H_LOG_DEBUG_MESSAGE_SIZE = 7;

		public U2HLogDebugMessage()
			: this(0, string.Empty, FastDateTime.Now)
		{
		}

		/// <summary>
		/// Size is computed from logMessage.Length before anything else, so a null message throws.
		/// "Transmission OK" (15 chars) gives 7 + 15 = 22.
		/// </summary>
		public U2HLogDebugMessage(uint uiUnitId, string logMessage, DateTime dtTimeStamp)
			: base(COMMAND, (short)(UNIT_U2H_LOG_DEBUG_MESSAGE_SIZE + logMessage.Length), uiUnitId)
		{
			AddField(new UnitMessageFieldString(MessageFields.LogDebugData.Name, (short)logMessage.Length, logMessage));
			AddField(new TimeStampField(dtTimeStamp));

			// Update the standart fields to the buffer
			FieldsToBuffer();
		}

		public U2HLogDebugMessage(byte[] logDebugMessage)
			: base(COMMAND, logDebugMessage)
		{
			// Whatever follows ConstantSize is treated as text. If the base part is B bytes, a
			// buffer of B + 7 + 15 bytes yields a 15-character field.
			AddField(new UnitMessageFieldString(MessageFields.LogDebugData.Name, (short)(logDebugMessage.Length - ConstantSize), (short)(logDebugMessage.Length - ConstantSize)));
			AddField(new TimeStampField("TimeStamp"));

			// Update the standart fields to the buffer
			BufferToFields();
		}
		#endregion

		#region Properties
		private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.LogDebug.Command;

		/// <summary>
		/// Gets [LogDebugData:Variable:Variable:] - Example: Transmission OK;
		/// </summary>
		public string LogDebugData
		{
			get { return (string)this[MessageFields.LogDebugData.Name].GetValue(); }
			// Rewrites the text field and repacks the buffer; it is used only by ReadXml.
			private set
			{
				((UnitMessageFieldString)this[MessageFields.LogDebugData.Name]).SetValue(value, false);
				FieldsToBuffer();
			}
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
			get
			{
				// Includes the 7 fixed payload bytes but not the variable text.
				return base.ConstantSize + UNIT_U2H_LOG_DEBUG_MESSAGE_SIZE;
			}
		}
		#endregion

		#region XmlMembers
		/// <summary>
		/// Sets the text before the timestamp, and each setter repacks the buffer.
		/// </summary>
		public override void ReadXml(XmlReader reader)
		{
			base.ReadXml(reader);
			reader.ReadToElement(COMMAND.Name);

            LogDebugData = reader.GetAttribute(MessageFields.LogDebugData.Name);
            TimeStamp = DateTime.Parse(reader.GetAttribute("TimeStamp"), CultureInfo.InvariantCulture);
		}

		public override void WriteXml(XmlWriter writer)
		{
			base.WriteXml(writer);

			writer.WriteStartElement(COMMAND.Name);
            writer.WriteAttributeString(MessageFields.LogDebugData.Name, LogDebugData);
            writer.WriteAttributeString("TimeStamp", TimeStamp.ToString(CultureInfo.InvariantCulture));
			writer.WriteEndElement();
		}
		#endregion
	}
}
