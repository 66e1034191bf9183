/*
 * Builds or parses the host-to-unit acknowledgement. Each constructor serializes or parses as soon
 * as the base has added the envelope fields, because the acknowledgement adds no data fields of
 * its own.
 */
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.H2U;
using SOLRINEX.Framework.Protocol.Unit.v4.Message;

namespace SOLRINEX.Framework.Protocol.Unit.v4.Messages.H2U
{
    /// <summary>
    /// Host-to-unit acknowledgement; it carries no data.
    /// </summary>
    public class H2UAckMessage : BaseH2UMessage, IH2UAckMessage
    {
        /// <summary>
        /// Taken from the shared H2U table, which gives the id 0x01 and a data length of 0.
        /// </summary>
        private static readonly IBaseUnitCommand COMMAND = H2UMessages.Messages.Ack.Command;

        public H2UAckMessage(uint uiUnitId)
            : base(COMMAND, COMMAND.DataLength, uiUnitId)
        {
            FieldsToBuffer();
        }

        public H2UAckMessage(byte[] msgBuffer)
            : base(COMMAND, msgBuffer)
        {
            BufferToFields();
        }
    }
}
