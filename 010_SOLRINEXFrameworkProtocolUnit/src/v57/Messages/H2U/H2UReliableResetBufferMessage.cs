using System.Xml;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.H2U;
using SOLRINEX.Framework.Protocol.Unit.v57.Message;
using SOLRINEX.Framework.Protocol.Unit.v57.Message.Field;
using static SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields;
using Fields = SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields;

namespace SOLRINEX.Framework.Protocol.Unit.v57.Messages.H2U
{
    /// <summary>
    /// Reliable buffer reset request; the payload carries only the unit id.
    /// </summary>
    public class H2UReliableResetBufferMessage : BaseH2UMessage, IH2UResetBufferMessage
    {
        private static readonly IBaseUnitCommand COMMAND = H2UMessages.Messages.ReliableResetBuffer.Command;

        public H2UReliableResetBufferMessage(uint uiUnitId = 0)
            : this(COMMAND, uiUnitId)
        {
        }

        /// <summary>
        /// Built with the command of the table passed in: the v5 releases send this message with
        /// their own table's command (and so their own type id).
        /// </summary>
        public H2UReliableResetBufferMessage(IBaseUnitCommand cmd, uint uiUnitId)
            : base(cmd, cmd.DataLength, uiUnitId, false)
        {

            // The unit id is serialized into the payload alongside the base message id.
            AddField(new UnitIdField(uiUnitId));

            FieldsToBuffer();
        }

        public H2UReliableResetBufferMessage(byte[] msgBuffer)
            : this(COMMAND, msgBuffer)
        {
        }

        /// <summary>
        /// Read with the command of the table passed in, as the v5 releases build it.
        /// </summary>
        public H2UReliableResetBufferMessage(IBaseUnitCommand cmd, byte[] msgBuffer)
            : base(cmd, msgBuffer, 0, false)
        {
            AddField(new UnitIdField());
            BufferToFields();
            // The received payload is the source of UnitId when parsing from bytes.
            UnitId = (uint)this["UnitID"].GetValue();
        }

        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(COMMAND.Name);
            // The base XML is read first, then UnitId is taken from this command's element.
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
