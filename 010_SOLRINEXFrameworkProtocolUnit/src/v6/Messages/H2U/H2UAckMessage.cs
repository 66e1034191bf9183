/*
 * Host-to-unit acknowledgement with no payload beyond the envelope. Both constructors pass
 * isComplete true, so the base does all conversion between fields and bytes. The static getters
 * give the catalog's type id and name without an instance.
 */
using System.Xml;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.H2U;
using SOLRINEX.Framework.Protocol.Unit.v6.Message;


namespace SOLRINEX.Framework.Protocol.Unit.v6.Messages.H2U
{
    public class H2UAckMessage : BaseH2UMessage, IH2UAckMessage
	{
		private static H2UAckMessage s_Instance;
		/// <summary>
		/// Created on first access with unit id 0, then reused by every later caller.
		/// </summary>
		public static H2UAckMessage Instance	{ get { return s_Instance ?? (s_Instance = new H2UAckMessage()); } }

		private static readonly IBaseUnitCommand COMMAND = H2UMessages.Messages.Ack.Command;

		public static int GetMessageTypeId() { return H2UMessages.Messages.Ack.MessageTypeId; }

		public static string GetMessageTypeName()	{ return H2UMessages.Messages.Ack.MessageTypeName; }

		public H2UAckMessage(uint uiUnitId = 0) : base(COMMAND, COMMAND.DataLength, uiUnitId, true) { }

		public H2UAckMessage(byte[] msgBuffer) : base(COMMAND, msgBuffer, 0, true) { }

        #region IXmlSerializable Implementation
        public override void ReadXml(XmlReader reader)
		{
			base.ReadXml(reader);
			// The command element carries no attributes; reading only moves past it.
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
