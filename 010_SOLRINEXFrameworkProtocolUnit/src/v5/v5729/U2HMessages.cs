/*
 * Unit-to-host message set for firmware 5729. It adds no commands itself and inherits the
 * AggregatedGPS registration from the v5719 constructor. Each lookup returns whatever the base set
 * builds. It falls back to a U2HAggregatedGPSMessage only when the base returns null and the
 * command id or type id matches AggregatedGPS.
 */
using System;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5729
{
    internal class U2HMessages : v5719.U2HMessages
    {
        internal U2HMessages()
        {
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
                    // The three msgParams are cast in order to UInt16, IAnchorLocation and byte
                    // array. A wrong type throws InvalidCastException, and a shorter array throws
                    // IndexOutOfRangeException.
                    retMsg = new U2HAggregatedGPSMessage(uiUnitId, (UInt16)msgParams[0], (Interface.Messages.U2H.IAnchorLocation)msgParams[1], (byte[])msgParams[2]);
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
