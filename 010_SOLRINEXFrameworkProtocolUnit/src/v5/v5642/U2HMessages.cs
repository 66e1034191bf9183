/*
 * Adds the RF network diagnostics message to the inherited U2H factory. The constructor registers
 * it. Each override returns the base chain's result when it is non-null, and otherwise builds this
 * message only when its command id or type id matches, leaving null if it does not.
 */
using File = SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5642
{
    /// <summary>
    /// Deriving from v5623 makes every message handled by earlier levels reachable through this
    /// class.
    /// </summary>
    internal class U2HMessages : v5623.U2HMessages
    {
        // The catalogue singleton; a member wins over the namespace v5.Messages in name lookup.
        private static readonly v5.Messages.U2HMessages Messages = v5.Messages.U2HMessages.Messages;

        internal U2HMessages()
        {
            AddCommand(Messages.RfNetDiagnostics);
        }

        public override IBaseMessage GetMessageByBuffer(byte[] buffer)
        {
            IBaseMessage ret = base.GetMessageByBuffer(buffer);
            if (ret == null)
            {
                byte iCommandId = ExtractCommandId(buffer);
                if (iCommandId == Messages.RfNetDiagnostics.Command.Id)
                {
                    ret = new File.U2HRFNetDiagnosticsMessage(buffer);
                }
            }
            return ret;
        }

        public override IBaseMessage GetMessageByCommandName(string sCommandName, uint uiUnitId, params object[] msgParams)
        {
            IBaseMessage ret = base.GetMessageByCommandName(sCommandName, uiUnitId, msgParams);
            if (ret == null)
            {
                byte iCommandId = GetCommandId(sCommandName, uiUnitId);
                if (iCommandId == Messages.RfNetDiagnostics.Command.Id)
                {
                    // Same layout as RF node health: ushort, string, ILocation, after the
                    // separately passed unit id; elements beyond index 2 are ignored.
                    ret = new File.U2HRFNetDiagnosticsMessage(uiUnitId, (ushort)msgParams[0], (string)msgParams[1], (ILocation)msgParams[2]);
                }
            }
            return ret;
        }

        public override IBaseMessage GetMessageByMsgTypeId(int iMsgTypeId)
        {
            IBaseMessage ret = base.GetMessageByMsgTypeId(iMsgTypeId);
            if (ret == null)
            {
                // This is the only test at this level, so any type id that is neither this one nor
                // matched below returns null.
                if (iMsgTypeId == Messages.RfNetDiagnostics.MessageTypeId)
                {
                    ret = new File.U2HRFNetDiagnosticsMessage();
                }
            }
            return ret;
        }


    }
}
