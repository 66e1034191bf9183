/*
 * Extends the v5364 unit-to-host table with the LogDebug message, which the constructor registers.
 * Each of the three lookups asks the base table first and checks for LogDebug only when the base
 * returns null. A command the base already handles is therefore never rebuilt here.
 */
using System;
using SOLRINEX.Framework.Protocol.Base.Interface.Exceptions;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5367
{
    class U2HMessages : v5364.U2HMessages
    {
        // The catalogue singleton; a member wins over the namespace v5.Messages in name lookup.
        private static readonly v5.Messages.U2HMessages Messages = v5.Messages.U2HMessages.Messages;

        internal U2HMessages()
            : base()
        {
            // All commands that are active for given version must be added here.
            AddCommand(Messages.LogDebug);
        }

        public override IBaseMessage GetMessageByBuffer(byte[] buffer)
        {
            var ret = base.GetMessageByBuffer(buffer);

            if (ret == null)
            {
                var cmdId = ExtractCommandId(buffer);

                if (cmdId == Messages.LogDebug.Command.Id)
                    ret = new U2HLogDebugMessage(buffer);
            }
            return ret;
        }

        /// <summary>
        /// msgParams must hold a string at index 0 and a DateTime at index 1. Other types make the
        /// casts throw InvalidCastException, and a shorter array throws IndexOutOfRangeException.
        /// </summary>
        public override IBaseMessage GetMessageByCommandName(string sCommandName, uint uiUnitId, params object[] msgParams)
        {
            var ret = base.GetMessageByCommandName(sCommandName, uiUnitId, msgParams);

            if (ret == null)
            {
                var cmdId = GetCommandId(sCommandName, uiUnitId);

                if (cmdId == Messages.LogDebug.Command.Id)
                    ret = new U2HLogDebugMessage(uiUnitId, (string)msgParams[0], (DateTime)msgParams[1]);
            }
            return ret;
        }

        public override IBaseMessage GetMessageByMsgTypeId(int iMsgTypeId)
        {
            var ret = base.GetMessageByMsgTypeId(iMsgTypeId);

            if (ret == null && iMsgTypeId == Messages.LogDebug.MessageTypeId)
            {
                // This lookup builds the message with no arguments, unlike the buffer and name
                // lookups.
                ret = new U2HLogDebugMessage();
            }

            return ret;
        }
    }
}
