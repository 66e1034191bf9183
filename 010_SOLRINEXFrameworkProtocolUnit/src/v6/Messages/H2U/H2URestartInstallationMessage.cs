/*
 * Host-to-unit message telling one unit to restart its installation, with only a unit id after the
 * envelope. Because the constructors append the UnitIdField themselves, the base is passed
 * isComplete false and conversion happens after. The unit id is written to XML twice: on the root
 * and on the command element.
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
    public class H2URestartInstallationMessage : BaseH2UMessage, IH2URestartInstallationMessage
	{
		private static readonly IBaseUnitCommand COMMAND = H2UMessages.Messages.RestartInstallation.Command;

		public H2URestartInstallationMessage(uint uiUnitId = 0) : base(COMMAND, COMMAND.DataLength, uiUnitId, false)
		{
            AddField(new UnitIdField(uiUnitId));
            FieldsToBuffer();
        }

		public H2URestartInstallationMessage(byte[] msgBuffer) : base(COMMAND, msgBuffer, 0, false)
		{
            AddField(new UnitIdField());
            BufferToFields();

            // The base constructor received 0; this sets the id actually found in the bytes.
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
