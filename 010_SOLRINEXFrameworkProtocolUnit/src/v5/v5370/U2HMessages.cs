/*
 * Adds the BinaryGPS unit-to-host message on top of the v5367 table, which already answers
 * LogDebug. Registration and the three lookups follow the same base-first pattern. A
 * U2HBinaryGPSMessage is built only when the base returns null: from a buffer, from a command name
 * with parameters, or empty from a message type id.
 */
using System;
using SOLRINEX.Framework.Protocol.Base.Interface.Exceptions;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5370
{
    class U2HMessages : v5367.U2HMessages
    {
        // The catalogue singleton; a member wins over the namespace v5.Messages in name lookup.
        private static readonly v5.Messages.U2HMessages Messages = v5.Messages.U2HMessages.Messages;

        internal U2HMessages()
            : base()
        {
            // All commands that are active for given version must be added here.
            AddCommand(Messages.BinaryGPS);
        }

        public override IBaseMessage GetMessageByBuffer(byte[] buffer)
        {
            var ret = base.GetMessageByBuffer(buffer);

            if (ret == null)
            {
                var cmdId = ExtractCommandId(buffer);

                if (cmdId == Messages.BinaryGPS.Command.Id)
                    ret = new U2HBinaryGPSMessage(buffer);
            }
            return ret;
        }

        public override IBaseMessage GetMessageByCommandName(string sCommandName, uint uiUnitId, params object[] msgParams)
        {
            var ret = base.GetMessageByCommandName(sCommandName, uiUnitId, msgParams);

            if (ret == null)
            {
                var cmdId = GetCommandId(sCommandName, uiUnitId);

                // The six parameters go through Convert rather than casts, so any convertible
                // value is accepted, such as a boxed int 90 for the UInt16 at index 0. The order
                // is UInt16, Int32, Int32, UInt16, Int16, DateTime, and an out-of-range value
                // throws OverflowException.
                if (cmdId == Messages.BinaryGPS.Command.Id)
                    ret = new U2HBinaryGPSMessage(uiUnitId, Convert.ToUInt16(msgParams[0]), Convert.ToInt32(msgParams[1]), Convert.ToInt32(msgParams[2]), Convert.ToUInt16(msgParams[3]), Convert.ToInt16(msgParams[4]), Convert.ToDateTime(msgParams[5]));
            }
            return ret;
        }

        public override IBaseMessage GetMessageByMsgTypeId(int iMsgTypeId)
        {
            var ret = base.GetMessageByMsgTypeId(iMsgTypeId);

            if (ret == null && iMsgTypeId == Messages.BinaryGPS.MessageTypeId)
            {
                ret = new U2HBinaryGPSMessage();
            }

            return ret;
        }
    }
}
