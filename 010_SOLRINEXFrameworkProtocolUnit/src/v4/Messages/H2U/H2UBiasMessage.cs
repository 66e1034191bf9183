using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.v4.Message;

namespace SOLRINEX.Framework.Protocol.Unit.v4.Messages.H2U
{
    /// <summary>
    /// Host-to-unit request for the unit's sensor bias; it carries no data, the unit answers with
    /// an SSNBias report.
    /// </summary>
    public class H2UBiasMessage : BaseH2UMessage
    {
        private static readonly IBaseUnitCommand COMMAND = H2UMessages.Messages.Bias.Command;

        public H2UBiasMessage(uint uiUnitId)
            : base(COMMAND, COMMAND.DataLength, uiUnitId)
        {
            FieldsToBuffer();
        }

        public H2UBiasMessage(byte[] msgBuffer)
            : base(COMMAND, msgBuffer)
        {
            BufferToFields();
        }
    }
}
