/*
 * Host-to-unit request for a unit's logs; the payload is a single unit id field. The base gets
 * isComplete false so FieldsToBuffer or BufferToFields runs only after that field is appended. In
 * XML the id is written both on the root element and on the command element.
 */
using System.Xml;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.H2U;
using SOLRINEX.Framework.Protocol.Unit.v6.Message;
using SOLRINEX.Framework.Protocol.Unit.v6.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;


namespace SOLRINEX.Framework.Protocol.Unit.v6.Messages.H2U
{
    public class H2UDownloadLogsMessage : BaseH2UMessage, IH2UDownloadLogsMessage
	{
		private static readonly IBaseUnitCommand COMMAND = H2UMessages.Messages.DownloadLogs.Command;

		public H2UDownloadLogsMessage(uint uiUnitId = 0) : base(COMMAND, COMMAND.DataLength, uiUnitId, false)
		{
            AddField(new UnitIdField(uiUnitId));
            FieldsToBuffer();
        }

		public H2UDownloadLogsMessage(byte[] msgBuffer)
			: base(COMMAND, msgBuffer, 0, false)
		{
            AddField(new UnitIdField());
            BufferToFields();

            // Copies the parsed id over the 0 passed to the base constructor.
            UnitId = (uint)this["UnitID"].GetValue();
        }

        #region IXmlSerializable Implementation
        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(COMMAND.Name);
            // This value replaces the one the base read from the root element.
            UnitId = uint.Parse(reader.GetAttribute(Fields.UnitId.Name));
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(COMMAND.Name);
            writer.WriteAttributeString(Fields.UnitId.Name, UnitId.ToString());
            writer.WriteEndElement();
        }
        #endregion IXmlSerializable Implementation
    }
}
