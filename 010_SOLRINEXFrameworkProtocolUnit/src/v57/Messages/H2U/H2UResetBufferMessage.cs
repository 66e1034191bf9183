/*
 * Host-to-unit reset-buffer message with no fields of its own. Its constructors hand the command's
 * DataLength, or a received buffer, to BaseH2UMessage with the last flag true, and the XML form
 * adds an empty element named after the command after the base content.
 */
using System.Xml;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.H2U;
using SOLRINEX.Framework.Protocol.Unit.v57.Message;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;

namespace SOLRINEX.Framework.Protocol.Unit.v57.Messages.H2U
{
    public class H2UResetBufferMessage : BaseH2UMessage, IH2UResetBufferMessage
    {
        private static readonly IBaseUnitCommand COMMAND = H2UMessages.Messages.ResetBuffer.Command;

        public H2UResetBufferMessage(uint uiUnitId = 0)
            : base(COMMAND, COMMAND.DataLength, uiUnitId, true)
        {
        }

        public H2UResetBufferMessage(byte[] msgBuffer)
            : base(COMMAND, msgBuffer, 0, true)
        {
        }

        #region IXmlSerializable Members

        public override void ReadXml(XmlReader reader)
        {
            // Base content is read first, matching the order in which WriteXml writes it.
            base.ReadXml(reader);
            reader.ReadToElement(COMMAND.Name);
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(COMMAND.Name);
            writer.WriteEndElement();
        }

        #endregion

    }
}
