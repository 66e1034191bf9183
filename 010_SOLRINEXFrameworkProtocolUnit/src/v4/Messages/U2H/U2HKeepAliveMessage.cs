/*
 * Models a keep-alive from a unit: a message with a header and no payload fields. Each path still
 * calls FieldsToBuffer or BufferToFields, and its XML is an empty element named after the command.
 */
using System.Xml;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v4.Message;

namespace SOLRINEX.Framework.Protocol.Unit.v4.Messages.U2H
{
    public class U2HKeepAliveMessage : BaseU2HMessage, IU2HKeepAliveMessage
    {
        #region Public Consts

        public static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.KeepAlive.Command;

        #endregion // Public Consts
		#region Constructors

		public U2HKeepAliveMessage()
			: this(0)
		{
		}

		public U2HKeepAliveMessage(uint uiUnitId)
			: base(uiUnitId, COMMAND, COMMAND.DataLength)
		{
			FieldsToBuffer();
		}

		public U2HKeepAliveMessage(byte[] bytarDataMessage)
			: base(COMMAND, bytarDataMessage)
		{
			BufferToFields();
		}

		#endregion // Constructors
		#region IXmlSerializable Members

		public override void ReadXml(XmlReader reader)
		{
			base.ReadXml(reader);

			reader.ReadToElement(Command.Name);
			// Re-encodes after the base has read the header, since no field setter runs here to do
			// it.
			FieldsToBuffer();
		}

		public override void WriteXml(XmlWriter writer)
		{
			base.WriteXml(writer);

			writer.WriteStartElement(Command.Name);
			writer.WriteEndElement();
		}

		#endregion // IXmlSerializable Members
	}

}
