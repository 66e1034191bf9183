/*
 * Models the unit-to-host reconnect message. Beyond the unit id and timestamp handled by
 * U2HDefaultMessage, it has no fields. Construction either takes those values, defaulting to unit
 * 0 and the current time, or passes a received buffer to the base. XML adds only an empty command
 * element after the base content.
 */
using System;
using System.Xml;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v57.Message.Field;
using SOLRINEX.Framework.Utils.Time;

// ReSharper disable once CheckNamespace
namespace SOLRINEX.Framework.Protocol.Unit.v57.Messages.U2H
{
	public class U2HReconnectMessage : U2HDefaultMessage, IU2HReconnectMessage
	{
		static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.Reconnect.Command;

		public U2HReconnectMessage()
			: this(0, FastDateTime.Now)
		{
		}

		public U2HReconnectMessage(uint uiUnitId, DateTime timepstamp)
			: base(uiUnitId, COMMAND, COMMAND.DataLength, timepstamp)
		{
		}

		public U2HReconnectMessage(byte[] msgBuffer)
			: base(COMMAND, msgBuffer)
		{
		}

		public override void ReadXml(XmlReader reader)
		{
			base.ReadXml(reader);
			// Moves to the command element WriteXml emits; the element carries no data, so nothing
			// else is read.
			reader.ReadToElement(COMMAND.Name);
		}

		public override void WriteXml(XmlWriter writer)
		{
			base.WriteXml(writer);
			writer.WriteStartElement(COMMAND.Name);
			writer.WriteEndElement();
		}
	}
}
