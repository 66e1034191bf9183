/*
 * Host-to-unit message requesting a display upgrade on one unit, whose payload is a unit id field.
 * Passing isComplete false to the base defers building or parsing bytes until that field is added.
 * In XML the id appears on the root element and again on the command element.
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
    public class H2UUpgradeDisplayMessage : BaseH2UMessage, IH2UUpgradeDisplayMessage
	{
		private static readonly IBaseUnitCommand COMMAND = H2UMessages.Messages.UpgradeDisplay.Command;

		public H2UUpgradeDisplayMessage(uint uiUnitId = 0) : base(COMMAND, COMMAND.DataLength, uiUnitId, false)
		{
            AddField(new UnitIdField(uiUnitId));
            FieldsToBuffer();
		}

		public H2UUpgradeDisplayMessage(byte[] msgBuffer) : base(COMMAND, msgBuffer, 0, false)
		{
            AddField(new UnitIdField());
            BufferToFields();

            // Replaces the 0 given to the base constructor with the parsed id.
            UnitId = (uint)this["UnitID"].GetValue();
		}

        #region IXmlSerializable Implementation
        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(COMMAND.Name);
            // This overrides the id the base read from the root element.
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
