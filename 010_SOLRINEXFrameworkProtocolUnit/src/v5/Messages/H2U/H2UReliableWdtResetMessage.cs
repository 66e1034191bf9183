// The v5 releases (5349, 5375) use this message too: v5 copy of v57/Messages/H2U/H2UReliableWdtResetMessage.cs.
using System.Xml;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.H2U;
using SOLRINEX.Framework.Protocol.Unit.v5.Message;
using static SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;
using Fields = SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.H2U
{
    /// <summary>
    /// Reliable watchdog reset request; the payload carries only the unit id.
    /// </summary>
    public class H2UReliableWdtResetMessage : BaseH2UMessage, IH2UWdtResetMessage
    {
        private static readonly IBaseUnitCommand COMMAND = H2UMessages.Messages.ReliableWdtReset.Command;

        public H2UReliableWdtResetMessage(uint uiUnitId = 0)
            : base(COMMAND, COMMAND.DataLength, uiUnitId, false)
        {
            // The unit id is repeated in the payload so the device can check the target.
            AddField(new UnitIdField(uiUnitId));

            FieldsToBuffer();
        }

        public H2UReliableWdtResetMessage(byte[] msgBuffer)
            : base(COMMAND, msgBuffer, 0, false)
        {
            AddField(new UnitIdField());
            BufferToFields();
            // UnitId comes from the decoded payload, because the base was built without an id.
            UnitId = (uint)this["UnitID"].GetValue();
        }

        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(COMMAND.Name);
            // The UnitId attribute is read after the base XML and replaces its value.
            UnitId = uint.Parse(reader.GetAttribute(Fields.UnitId.Name));
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(COMMAND.Name);
            writer.WriteAttributeString(Fields.UnitId.Name, UnitId.ToString());
            writer.WriteEndElement();
        }
    }
}
