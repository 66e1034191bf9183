/*
 * Represents a host-to-unit message with no payload fields of its own, so it carries only what the
 * base builds for its command. Both constructors pass a trailing true to the base. Its XML form is
 * the base content followed by an empty element named after the command, and ReadXml reads in that
 * same order.
 */
#region Using Directives

using System.Xml;
using SOLRINEX.Framework.Protocol.Base.Serialization;

using SOLRINEX.Framework.Protocol.Unit.v5.Message;

using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.H2U;

#endregion

namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.H2U
{
    public class H2USetToFactoryMessage : BaseH2UMessage, IH2USetToFactoryMessage
    {
        #region Constructors

        private static readonly IBaseUnitCommand COMMAND = H2UMessages.Messages.SetToFactory.Command;

        /// <summary>
        /// The unit id defaults to 0, and the data length comes from the command definition because
        /// there are no fields to size.
        /// </summary>
        public H2USetToFactoryMessage(uint uiUnitId = 0)
            : base(COMMAND, COMMAND.DataLength, uiUnitId, true)
        {
        }

        // Create a Read message from buffer
        public H2USetToFactoryMessage(byte[] msgBuffer)
            : base(COMMAND, msgBuffer, 0, true)
        {
        }

        #endregion

        #region Methods

        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(COMMAND.Name);
        }

        /// <summary>
        /// The order must match ReadXml: base content first, then the empty command element.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(COMMAND.Name);
            writer.WriteEndElement();
        }

        #endregion
    }
}
