/*
 * Represents a host-to-unit message that has no payload fields beyond what the base builds for its
 * command. Both constructors pass the command's own data length, or a zero offset for buffers,
 * along with a trailing true to the base. The XML form nests an empty command-named element after
 * the base content.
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
    public class H2UTreeCSMessage : BaseH2UMessage, IH2UTreeCSMessage
    {
        #region Constructors

        private static readonly IBaseUnitCommand COMMAND = H2UMessages.Messages.TreeCS.Command;

        /// <summary>
        /// Unit id 0 unless one is given; there are no fields to add or serialize.
        /// </summary>
        public H2UTreeCSMessage(uint uiUnitId = 0)
            : base(COMMAND, COMMAND.DataLength, uiUnitId, true)
        {
        }

        // Create a Read message from buffer
        public H2UTreeCSMessage(byte[] msgBuffer)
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
        /// Mirrors ReadXml: base content first, then the empty command element.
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
