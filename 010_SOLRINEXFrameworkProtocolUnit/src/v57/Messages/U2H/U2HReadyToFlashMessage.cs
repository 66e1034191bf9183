/*
 * Models the unit-to-host ready-to-flash notice, which carries only what U2HDefaultMessage holds.
 * That is the unit id and timestamp from the value constructor, or the fields decoded from a
 * received buffer. Its XML form adds nothing but an empty element named after the command.
 */
using System;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Utils.Time;

namespace SOLRINEX.Framework.Protocol.Unit.v57.Messages.U2H
{
	public class U2HReadyToFlashMessage:U2HDefaultMessage, IU2HReadyToFlashMessage
	{
		static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.ReadyToFlash.Command;

		public U2HReadyToFlashMessage()
			: this(0, FastDateTime.Now)
		{
		}

		public U2HReadyToFlashMessage(uint uiUnitId, DateTime timepstamp)
			: base(uiUnitId, COMMAND, COMMAND.DataLength, timepstamp)
		{
		}

		public U2HReadyToFlashMessage(byte[] msgBuffer)
			: base(COMMAND, msgBuffer)
		{
		}

		public override void ReadXml(System.Xml.XmlReader reader)
		{
			base.ReadXml(reader);
			// Only positions the reader past the empty command element written by WriteXml; it has
			// no attributes to read.
			reader.ReadToElement(COMMAND.Name);
		}

		public override void WriteXml(System.Xml.XmlWriter writer)
		{
			base.WriteXml(writer);
			writer.WriteStartElement(COMMAND.Name);
			writer.WriteEndElement();
		}
	}
}
