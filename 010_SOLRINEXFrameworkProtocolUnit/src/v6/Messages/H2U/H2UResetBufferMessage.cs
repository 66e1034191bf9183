/*
 * Host-to-unit message asking one unit to reset its buffer; the payload is just a unit id field.
 * The base gets isComplete false because this class appends the UnitIdField first and then
 * converts. XML stores the unit id both on the root element and on the command element.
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
    public class H2UResetBufferMessage : BaseH2UMessage, IH2UResetBufferMessage
    {
		private static readonly IBaseUnitCommand COMMAND = H2UMessages.Messages.ResetBuffer.Command;

		public H2UResetBufferMessage(uint uiUnitId = 0) : base(COMMAND, COMMAND.DataLength, uiUnitId, false)
        {
            AddField(new UnitIdField(uiUnitId));
            FieldsToBuffer();
        }

		public H2UResetBufferMessage(byte[] msgBuffer) : base(COMMAND, msgBuffer, 0, false)
		{
            AddField(new UnitIdField());
            BufferToFields();

            // Overwrites the 0 given to the base with the id parsed from the bytes.
            UnitId = (uint)this["UnitID"].GetValue();
		}

        #region IXmlSerializable Implementation
        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(COMMAND.Name);
            // This replaces the id the base read from the root element.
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
