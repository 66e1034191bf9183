using System.Xml;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.H2U;
using SOLRINEX.Framework.Protocol.Unit.v57.Message;
using static SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields;
using SOLRINEX.Framework.Protocol.Unit.v57.Message.Field;
using Fields = SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields;

namespace SOLRINEX.Framework.Protocol.Unit.v57.Messages.H2U
{
    /// <summary>
    /// Reliable watchdog reset request; the payload carries only the unit id.
    /// </summary>
    public class H2UReliableWdtResetMessage : BaseH2UMessage, IH2UWdtResetMessage
    {
        private static readonly IBaseUnitCommand COMMAND = H2UMessages.Messages.ReliableWdtReset.Command;

        public H2UReliableWdtResetMessage(uint uiUnitId = 0)
            : this(COMMAND, uiUnitId)
        {
        }

        /// <summary>
        /// Built with the command of the table passed in: the v5 releases send this message with
        /// their own table's command (and so their own type id).
        /// </summary>
        public H2UReliableWdtResetMessage(IBaseUnitCommand cmd, uint uiUnitId)
            : base(cmd, cmd.DataLength, uiUnitId, false)
        {
            // The unit id is repeated in the payload so the device can check the target.
            AddField(new UnitIdField(uiUnitId));

            FieldsToBuffer();
        }

        public H2UReliableWdtResetMessage(byte[] msgBuffer)
            : this(COMMAND, msgBuffer)
        {
        }

        /// <summary>
        /// Read with the command of the table passed in, as the v5 releases build it.
        /// </summary>
        public H2UReliableWdtResetMessage(IBaseUnitCommand cmd, byte[] msgBuffer)
            : base(cmd, msgBuffer, 0, false)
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
