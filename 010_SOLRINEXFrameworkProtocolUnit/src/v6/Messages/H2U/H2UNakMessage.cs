/*
 * Host-to-unit negative acknowledgement carrying only the envelope, so both constructors let the
 * base convert fields and bytes at once. Its XML adds an empty element named after the command.
 */
using System.Xml;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.H2U;
using SOLRINEX.Framework.Protocol.Unit.v6.Message;


namespace SOLRINEX.Framework.Protocol.Unit.v6.Messages.H2U
{
    public class H2UNakMessage : BaseH2UMessage, IH2UNakMessage
	{
		private static readonly IBaseUnitCommand COMMAND = H2UMessages.Messages.Nak.Command;

		public H2UNakMessage(uint uiUnitId = 0) : base(COMMAND, COMMAND.DataLength, uiUnitId, true) { }

		public H2UNakMessage(byte[] msgBuffer) : base(COMMAND, msgBuffer, 0, true) { }

        #region IXmlSerializable Implementation
        public override void ReadXml(XmlReader reader)
		{
			base.ReadXml(reader);
			// Only moves the reader past the empty command element; nothing else is read.
			reader.ReadToElement(COMMAND.Name);
		}

		public override void WriteXml(XmlWriter writer)
		{
			base.WriteXml(writer);
			writer.WriteStartElement(COMMAND.Name);
			writer.WriteEndElement();
		}
		#endregion IXmlSerializable Implementation
	}
}
