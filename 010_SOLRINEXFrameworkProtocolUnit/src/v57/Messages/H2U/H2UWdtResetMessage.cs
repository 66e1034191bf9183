/*
 * Host-to-unit message with no fields of its own, sent under the WdtReset command. Its
 * constructors pass the command's DataLength or a received buffer to BaseH2UMessage with the flag
 * true, and the XML form writes an empty element named after the command after the base content.
 */
using System.Xml;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.H2U;
using SOLRINEX.Framework.Protocol.Unit.v57.Message;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;

namespace SOLRINEX.Framework.Protocol.Unit.v57.Messages.H2U
{
    public class H2UWdtResetMessage : BaseH2UMessage, IH2UWdtResetMessage
    {
        private static readonly IBaseUnitCommand COMMAND = H2UMessages.Messages.WdtReset.Command;

        public H2UWdtResetMessage(uint uiUnitId = 0)
            : base(COMMAND, COMMAND.DataLength, uiUnitId, true)
        {
        }

        public H2UWdtResetMessage(byte[] msgBuffer)
            : base(COMMAND, msgBuffer, 0, true)
        {
        }

        #region IXmlSerializable Members

        public override void ReadXml(XmlReader reader)
        {
            // Reads the base content first, then the command element, in the order WriteXml writes
            // them.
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
