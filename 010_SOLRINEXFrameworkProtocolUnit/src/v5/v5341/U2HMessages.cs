/*
 * Extends the inherited unit-to-host catalogue with three messages that share the generic command
 * id: ignition, firmware parameters and driver key. Each lookup override asks the base chain first
 * and tries the new types only when that returns null, so anything an ancestor already recognises
 * keeps the ancestor's handling. The constructor registers the three commands, and later levels
 * that inherit from this one repeat the same base-first pattern to add their own messages.
 */
using System;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.v5.Commands;
using SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5341
{
    internal class U2HMessages : v5340.U2HMessages
    {
        // The catalogue singleton; a member wins over the namespace v5.Messages in name lookup.
        private static readonly v5.Messages.U2HMessages Messages = v5.Messages.U2HMessages.Messages;

        internal U2HMessages()
        {
            AddCommand(Messages.Ignition.Command);
            AddCommand(Messages.FirmwareParams.Command);
            AddCommand(Messages.DriverKey.Command);
        }

        /// <summary>
        /// Decodes a received buffer. Ancestors decide first, and a generic-command buffer they
        /// leave unclaimed is sorted by its structure type into one of the three message classes.
        /// Any other command id, or a structure type not listed in the switch, returns null.
        /// </summary>
        public override IBaseMessage GetMessageByBuffer(byte[] buffer)
        {
            var msg = base.GetMessageByBuffer(buffer);
            if (msg == null)
            {
                var commandId = ExtractCommandId(buffer);
                if (commandId == Messages.GenericCommand.Command.Id)
                {
                    // The structure type is read only after the command id has matched, so it is
                    // never taken from buffers that belong to other commands.
                    var structureType = U2HGenericCommandMessage.GetStructureType(buffer);
                    switch (structureType)
                    {
                        case U2HGenericCommandStructureType.DriverKey:
                            msg = new U2HDriverKeyMessage(buffer);
                            break;
                        case U2HGenericCommandStructureType.FirmwareParams:
                            msg = new U2HFirmwareParamsMessage(buffer);
                            break;
                        case U2HGenericCommandStructureType.Ignition:
                            msg = new U2HIgnitionMessage(buffer);
                            break;
                    }
                }
            }
            return msg;
        }

        /// <summary>
        /// Builds an outgoing message from a command name and positional parameters. Each msgParams
        /// entry is unboxed to an exact type, so passing a boxed int where a byte is expected
        /// throws InvalidCastException, and passing fewer entries than the chosen constructor reads
        /// throws IndexOutOfRangeException. For all three messages, entries 0 to 3 are byte, byte,
        /// ushort and DateTime.
        /// </summary>
        public override IBaseMessage GetMessageByCommandName(string sCommandName, uint uiUnitId, params object[] msgParams)
        {
            var msg = base.GetMessageByCommandName(sCommandName, uiUnitId, msgParams);
            if (msg == null)
            {
                // All three messages share the generic command id, so the id alone cannot tell
                // them apart and the name is compared next.
                var commandId = GetCommandId(sCommandName);
                if (commandId == Messages.GenericCommand.Command.Id)
                {
                    if (Messages.Ignition.Command.Name.Equals(sCommandName))
                    {
                        msg = new U2HIgnitionMessage(uiUnitId, (byte)msgParams[0], (byte)msgParams[1], (ushort)msgParams[2], (DateTime)msgParams[3], (byte)msgParams[4], (int)msgParams[5], (DateTime)msgParams[6]);
                    }
                    else if (Messages.FirmwareParams.Command.Name.Equals(sCommandName))
                    {
                        msg = new U2HFirmwareParamsMessage(uiUnitId, (byte)msgParams[0], (byte)msgParams[1], (ushort)msgParams[2], (DateTime)msgParams[3], (short)msgParams[4]);
                    }
                    else if (Messages.DriverKey.Command.Name.Equals(sCommandName))
                    {
                        msg = new U2HDriverKeyMessage(uiUnitId, (byte)msgParams[0], (byte)msgParams[1], (ushort)msgParams[2], (DateTime)msgParams[3], (byte)msgParams[4], (byte)msgParams[5], (byte[])msgParams[6]);
                    }
                }
            }
            return msg;
        }

        /// <summary>
        /// Returns a parameterless instance for a message type id the ancestors do not know, or
        /// null if the id matches none of the three.
        /// </summary>
        public override IBaseMessage GetMessageByMsgTypeId(int iMsgTypeId)
        {
            var msg = base.GetMessageByMsgTypeId(iMsgTypeId);
            if (msg == null)
            {
                if (iMsgTypeId == (int)Messages.FirmwareParams.MessageTypeId)
                {
                    msg = new U2HFirmwareParamsMessage();
                }
                else if (iMsgTypeId == (int)Messages.Ignition.MessageTypeId)
                {
                    msg = new U2HIgnitionMessage();
                }
                else if (iMsgTypeId == (int)Messages.DriverKey.MessageTypeId)
                {
                    msg = new U2HDriverKeyMessage();
                }
            }
            return msg;
        }
    }
}
