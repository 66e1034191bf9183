/*
 * Signals a modem hardware reset from a unit. The message carries only a timestamp, whose field,
 * storage and both encoding paths live in U2HDefaultMessage. This class supplies the command and
 * the default values, and writes the timestamp as an attribute of an element named after the
 * command.
 */
using System;
using System.Globalization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;

namespace SOLRINEX.Framework.Protocol.Unit.v4.Messages.U2H
{
	using System.Xml;
	using SOLRINEX.Framework.Protocol.Base.Serialization;

	 public class U2HModemHWResetMessage : U2HDefaultMessage, IU2HModemHWResetMessage
	{
		#region Consts

		public static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.ModemHWReset.Command;

		#endregion // Consts

		#region Constructors

		/// <summary>
		/// Defaults to unit 0 and the current local time.
		/// </summary>
		public U2HModemHWResetMessage()
			: this(0, DateTime.Now)
		{
		}

		public U2HModemHWResetMessage(uint uiUnitId, DateTime dtTimeStamp)
			: base(uiUnitId, COMMAND, COMMAND.DataLength, dtTimeStamp)
		{
		}

		public U2HModemHWResetMessage(byte[] bytarResetMessage)
			: base(COMMAND, bytarResetMessage)
		{
		}

		#endregion // Constructors

		#region IXmlSerializable Members

		public override void ReadXml(XmlReader reader)
		{
			base.ReadXml(reader);

			reader.ReadToElement(Command.Name);

			// TimeStamp is declared in U2HDefaultMessage; the text is parsed with the invariant
			// culture, as WriteXml writes it.
			TimeStamp = DateTime.Parse(reader.GetAttribute(TIME_STAMP_FIELD_NAME), CultureInfo.InvariantCulture);
		}

		public override void WriteXml(XmlWriter writer)
		{
			base.WriteXml(writer);

			writer.WriteStartElement(Command.Name);
			// Written with the invariant culture so that the invariant parse in ReadXml reads it
			// back regardless of the machine's culture.
			writer.WriteAttributeString(TIME_STAMP_FIELD_NAME, TimeStamp.ToString(CultureInfo.InvariantCulture));
			writer.WriteEndElement();
		}

		#endregion // IXmlSerializable Members
	}
}
