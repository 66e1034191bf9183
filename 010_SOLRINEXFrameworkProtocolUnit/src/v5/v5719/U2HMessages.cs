/*
 * Unit-to-host message set for firmware 5719 that extends the v5712 set with the AggregatedGPS
 * command. Each lookup asks the base set first. It builds a U2HAggregatedGPSMessage only when the
 * base returns null and the buffer, command name or type id matches AggregatedGPS.
 */
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5719
{
    internal class U2HMessages : v5712.U2HMessages
    {
        internal U2HMessages()
        {
            AddCommand(Messages.U2HMessages.Messages.AggregatedGPS);
        }

        public override IBaseMessage GetMessageByBuffer(byte[] buffer)
        {
            var retMsg = base.GetMessageByBuffer(buffer);

            if (retMsg == null)
            {
                var cmdId = ExtractCommandId(buffer);

                if (cmdId == Messages.U2HMessages.Messages.AggregatedGPS.Command.Id)
                {
                    retMsg = new U2HAggregatedGPSMessage(buffer);
                }
            }

            return retMsg;
        }

        public override IBaseMessage GetMessageByCommandName(string sCommandName, uint uiUnitId, params object[] msgParams)
        {
            var retMsg = base.GetMessageByCommandName(sCommandName, uiUnitId, msgParams);

            if (retMsg == null)
            {
                var cmdId = GetCommandId(sCommandName, uiUnitId);

                if (cmdId == Messages.U2HMessages.Messages.AggregatedGPS.Command.Id)
                {
                    // msgParams must hold a boxed ushort, an IAnchorLocation and a byte array, in
                    // that order. A boxed int in the first slot makes the unboxing cast throw
                    // InvalidCastException, and fewer than three items throw
                    // IndexOutOfRangeException.
                    retMsg = new U2HAggregatedGPSMessage(uiUnitId, (ushort)msgParams[0], (Interface.Messages.U2H.IAnchorLocation)msgParams[1], (byte[])msgParams[2]);
                }
            }

            return retMsg;
        }

        public override IBaseMessage GetMessageByMsgTypeId(int iMsgTypeId)
        {
            var retMsg = base.GetMessageByMsgTypeId(iMsgTypeId);

            if (retMsg == null && iMsgTypeId == Messages.U2HMessages.Messages.AggregatedGPS.MessageTypeId)
            {
                retMsg = new U2HAggregatedGPSMessage();
            }

            return retMsg;
        }
    }
}
