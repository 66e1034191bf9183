/*
 * Represents a host-to-unit message with no payload fields, carrying only what the base builds for
 * its command. Both constructors hand the base a trailing true, and the XML form is the base
 * content plus an empty command-named element.
 */
#region Using Directives

using System;
using System.Xml;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.v5.Message;

using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.H2U;

#endregion

namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.H2U
{
    public class H2UWtdResetMessage : BaseH2UMessage, IH2UWtdResetMessage
    {
        #region Constructors

        private static readonly IBaseUnitCommand COMMAND = H2UMessages.Messages.WtdReset.Command;

        /// <summary>
        /// The unit id defaults to 0; the data length is taken from the command definition.
        /// </summary>
        public H2UWtdResetMessage(UInt32 uiUnitId = 0)
            : base(COMMAND, COMMAND.DataLength, uiUnitId, true)
        {
        }

        // Create a Read message from buffer
        public H2UWtdResetMessage(byte[] msgBuffer)
            : base(COMMAND, msgBuffer, 0, true)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Reads in the same order WriteXml writes: base content first, then the command element.
        /// </summary>
        public override void ReadXml(XmlReader reader)
        {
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
