/*
 * Models the unit-to-host reset report, whose one payload byte, the reset cause, is the data byte
 * kept by U2HAbstractDataMessage. ResetCause simply forwards to that Data property. Construction
 * and buffer handling are left to the base class. The XML form stores the cause as an attribute
 * named by Fields.RootCause inside an element named after the command.
 */
using System;
using System.Xml;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v57.Message.Field;
using SOLRINEX.Framework.Utils.Time;
using Fields = SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields;


namespace SOLRINEX.Framework.Protocol.Unit.v57.Messages.U2H
{
	public class U2HResetMessage : U2HAbstractDataMessage, IU2HResetMessage
	{
		static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.Reset.Command;

		public U2HResetMessage()
			: this(0, 0, FastDateTime.Now)
		{
		}

		public U2HResetMessage(uint uiUnitId, byte bytResetCause, DateTime dtTimeStamp)
			: base(COMMAND, uiUnitId, bytResetCause, dtTimeStamp)
		{
		}

		public U2HResetMessage(byte[] bytarResetMessage)
			: base(COMMAND, bytarResetMessage)
		{
		}

		public byte ResetCause
		{
			get { return Data; }
			// Private, so the cause is set only by the constructors or by ReadXml.
			private set { Data = value; }
		}

		public override void ReadXml(XmlReader reader)
		{
			base.ReadXml(reader);
			reader.ReadToElement(COMMAND.Name);
			// byte.Parse throws if the attribute is absent or outside 0 to 255.
			ResetCause = byte.Parse(reader.GetAttribute(Fields.RootCause.Name));
		}

		public override void WriteXml(XmlWriter writer)
		{
			base.WriteXml(writer);
			writer.WriteStartElement(COMMAND.Name);
			writer.WriteAttributeString(Fields.RootCause.Name, ResetCause.ToString());
			writer.WriteEndElement();
		}
	}
}
