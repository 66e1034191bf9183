/*
 * Unit-to-host message set for firmware 5732. It registers no commands of its own and keeps the
 * inherited AggregatedGPS registration. Each of the three lookups takes the base result first.
 * Only when that result is null does it build a U2HAggregatedGPSMessage for a matching command id,
 * command name or message type id.
 */
using System;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5732
{
    internal class U2HMessages : v5729.U2HMessages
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
                    // msgParams is read by position as UInt16, IAnchorLocation and byte array. Any
                    // other type throws InvalidCastException, and fewer than three items throw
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
                // A matching type id yields a message from the parameterless constructor, with no
                // buffer or unit id supplied.
                retMsg = new U2HAggregatedGPSMessage();
            }

            return retMsg;
        }
    }
}
