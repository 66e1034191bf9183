/*
 * Adds the RFID message to the inherited catalogue, using the same base-first pattern as v5341.
 * Each lookup defers to the ancestor chain and tries RFID only when that chain returns null. RFID
 * also travels under the generic command id. It is picked out by structure type when a buffer is
 * decoded, and by name when a message is built.
 */
using System;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.v5.Commands;
using SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5349
{
    internal class U2HMessages : v5348.U2HMessages
    {
        // The catalogue singleton; a member wins over the namespace v5.Messages in name lookup.
        private static readonly v5.Messages.U2HMessages Messages = v5.Messages.U2HMessages.Messages;

        internal U2HMessages()
        {
            // Registers the RFID command alongside the commands that the ancestor constructors
            // registered.
            AddCommand(Messages.RFID.Command);
        }

        public override IBaseMessage GetMessageByBuffer(byte[] buffer)
        {
            // Ancestors decode first, including v5341 with its three generic-command types. A new
            // message is made here only when an unclaimed generic-command buffer carries the RFID
            // structure type.
            var msg = base.GetMessageByBuffer(buffer);
            if (msg == null)
            {
                var commandId = ExtractCommandId(buffer);
                if (commandId == Messages.GenericCommand.Command.Id)
                {
                    var structureType = U2HGenericCommandMessage.GetStructureType(buffer);
                    switch (structureType)
                    {
                        case U2HGenericCommandStructureType.RFID:
                            msg = new U2HRFIDMessage(buffer);
                            break;
                    }
                }
            }
            return msg;
        }

        public override IBaseMessage GetMessageByCommandName(string sCommandName, uint uiUnitId, params object[] msgParams)
        {
            var msg = base.GetMessageByCommandName(sCommandName, uiUnitId, msgParams);
            if (msg == null)
            {
                var commandId = GetCommandId(sCommandName);
                if (commandId == Messages.GenericCommand.Command.Id)
                {
                    if (Messages.RFID.Command.Name.Equals(sCommandName))
                    {
                        // Eight positional entries are read: byte, byte, ushort, DateTime, byte,
                        // byte array, byte and byte. Each is unboxed to exactly that type, so any
                        // other boxed numeric type throws InvalidCastException.
                        msg = new U2HRFIDMessage(uiUnitId, (byte)msgParams[0], (byte)msgParams[1], (ushort)msgParams[2], (DateTime)msgParams[3], (byte)msgParams[4], (byte[])msgParams[5], (byte)msgParams[6], (byte)msgParams[7]);
                    }
                }
            }
            return msg;
        }

        public override IBaseMessage GetMessageByMsgTypeId(int iMsgTypeId)
        {
            var msg = base.GetMessageByMsgTypeId(iMsgTypeId);
            if (msg == null)
            {
                if (iMsgTypeId == (int)Messages.RFID.MessageTypeId)
                {
                    msg = new U2HRFIDMessage();
                }
            }
            return msg;
        }
    }
}
