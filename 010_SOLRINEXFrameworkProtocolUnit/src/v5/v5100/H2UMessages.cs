/*
 * Builds and parses host-to-unit messages for this firmware level, taking every command id and
 * message type id from one shared catalogue singleton. The constructor registers the supported
 * commands. GetMessageByBuffer decodes an incoming frame by its command id,
 * GetMessageByCommandName builds an outgoing message from a command name plus positional
 * arguments, and GetMessageByMsgTypeId returns blank instances keyed by message type. Read and
 * write messages depend on the unit parameter table given to the constructor, which checks read
 * start addresses and resolves parameter names. The later firmware-level classes derive from this
 * one and add nothing.
 */
using System;
using SOLRINEX.Framework.Protocol.Unit.v5.Messages;
using SOLRINEX.Framework.Protocol.Unit.v5.Messages.H2U;
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.Interface.Exceptions;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5100
{

    /// <summary>
    /// H2U messages
    /// </summary>
    public class H2UMessages : BaseH2UMessages
    {
        // The catalogue singleton; a member wins over the namespace v5.Messages in name lookup.
        private static readonly v5.Messages.H2UMessages Messages = v5.Messages.H2UMessages.Messages;

        /// <summary>
        /// Registers seventeen commands. Each of them also has a branch in the three factory
        /// methods below, so adding a command needs a line here and a branch in each of those
        /// methods.
        /// </summary>
        internal H2UMessages(IUnitParameters unitParameters)
            : base(unitParameters)
        {
            AddCommand(Messages.Ack.Command);
            AddCommand(Messages.Nak.Command);
            AddCommand(Messages.Write.Command);
            AddCommand(Messages.Read.Command);
            AddCommand(Messages.SetRTC.Command);
            AddCommand(Messages.WtdReset.Command);
            AddCommand(Messages.ResetBuffer.Command);
            AddCommand(Messages.Calib3DStart.Command);
            AddCommand(Messages.CalibUnit.Command);
            AddCommand(Messages.EraseFlash.Command);
            AddCommand(Messages.TreeCS.Command);
            AddCommand(Messages.FlashUnit.Command);
            AddCommand(Messages.SvrStatus.Command);
            AddCommand(Messages.SetToFactory.Command);
            AddCommand(Messages.EndFactory.Command);
            AddCommand(Messages.Prepare2RUP.Command);
            AddCommand(Messages.BurnImage.Command);
        }

        public override IBaseMessage GetMessageByBuffer(byte[] buffer)
        {
            byte iCmdId = ExtractCommandId(buffer);
            // An unsupported command id returns null rather than throwing, so callers must test
            // the result before using it.
            if (!IsCommandSupported(iCmdId))
            {
                return null;
            }
            IBaseMessage result = null;
            // The id is compared against the catalogue in an if-else chain, and the first equal id
            // wins, so two catalogue entries sharing an id would always resolve to the earlier
            // branch.
            if (iCmdId == Messages.Calib3DStart.Command.Id)
            {
                result = new H2U3DCalibStartMessage(buffer);
            }
            else if (iCmdId == Messages.Ack.Command.Id)
            {
                result = new H2UAckMessage(buffer);
            }
            else if (iCmdId == Messages.BurnImage.Command.Id)
            {
                result = new H2UBurnImageMessage(buffer);
            }
            else if (iCmdId == Messages.CalibUnit.Command.Id)
            {
                result = new H2UCalibUnitMessage(buffer);
            }
            else if (iCmdId == Messages.EndFactory.Command.Id)
            {
                result = new H2UEndFactoryMessage(buffer);
            }
            else if (iCmdId == Messages.EraseFlash.Command.Id)
            {
                result = new H2UEraseFlashMessage(buffer);
            }
            else if (iCmdId == Messages.FlashUnit.Command.Id)
            {
                result = new H2UFlashUnitMessage(buffer);
            }
            else if (iCmdId == Messages.Nak.Command.Id)
            {
                result = new H2UNakMessage(buffer);
            }
            else if (iCmdId == Messages.Prepare2RUP.Command.Id)
            {
                result = new H2UPrepare2RUPMessage(buffer);
            }
            else if (iCmdId == Messages.ResetBuffer.Command.Id)
            {
                result = new H2UResetBufferMessage(buffer);
            }
            else if (iCmdId == Messages.SetRTC.Command.Id)
            {
                result = new H2USetRTCMessage(buffer);
            }
            else if (iCmdId == Messages.SetToFactory.Command.Id)
            {
                result = new H2USetToFactoryMessage(buffer);
            }
            else if (iCmdId == Messages.SvrStatus.Command.Id)
            {
                result = new H2USvrStatusMessage(buffer);
            }
            else if (iCmdId == Messages.TreeCS.Command.Id)
            {
                result = new H2UTreeCSMessage(buffer);
            }
            else if (iCmdId == Messages.WtdReset.Command.Id)
            {
                result = new H2UWtdResetMessage(buffer);
            }
            else if (iCmdId == Messages.Read.Command.Id)
            {
                result = new H2UReadMessage(buffer);
                // A read is accepted only if its start address is a parameter that the unit table
                // supports. Otherwise UnsupportedParameterException carries both the address and
                // the raw frame, which differs from the null returned for an unknown command. The
                // cast needs the field value to be a boxed int.
                var messageField = result[Message.Fields.StartAddress.Name];
                int start = (int)messageField.GetValue();
                if (UnitParameters.IsParamSupported(start))
                    return result;
                else
                    throw new UnsupportedParameterException(start, buffer);
            }
            // This is a separate if, not part of the chain above. It is reached only when no
            // branch has already returned, and the Read branch always returns or throws.
            if (iCmdId == Messages.Write.Command.Id)
            {
                result = new H2UWriteMessage(buffer);
                int start = (int)result[Message.Fields.StartAddress.Name].GetValue();
                return result;
            }

            // Null here means the command passed the support check but matched no branch.
            return result;
        }

        public override IBaseMessage GetMessageByCommandName(string sCommandName, uint uiUnitId, params object[] msgParams)
        {
            var iCmdId = GetCommandId(sCommandName);
            IBaseMessage result = null;
            // Arguments in msgParams are positional and cast without checks. SetRTC needs a
            // DateTime at index 0, and SvrStatus needs a boxed byte there, since a boxed int fails
            // to unbox. Read needs a parameter name, and Write needs a name, a value and a bool
            // reload flag. Too few arguments throw IndexOutOfRangeException, and an id with no
            // branch returns null.
            if (iCmdId == Messages.Calib3DStart.Command.Id)
            {
                result = new H2U3DCalibStartMessage(uiUnitId);
            }
            else if (iCmdId == Messages.Ack.Command.Id)
            {
                result = new H2UAckMessage(uiUnitId);
            }
            else if (iCmdId == Messages.BurnImage.Command.Id)
            {
                result = new H2UBurnImageMessage(uiUnitId);
            }
            else if (iCmdId == Messages.CalibUnit.Command.Id)
            {
                result = new H2UCalibUnitMessage(uiUnitId);
            }
            else if (iCmdId == Messages.EndFactory.Command.Id)
            {
                result = new H2UEndFactoryMessage(uiUnitId);
            }
            else if (iCmdId == Messages.EraseFlash.Command.Id)
            {
                result = new H2UEraseFlashMessage(uiUnitId);
            }
            else if (iCmdId == Messages.FlashUnit.Command.Id)
            {
                result = new H2UFlashUnitMessage(uiUnitId);
            }
            else if (iCmdId == Messages.Nak.Command.Id)
            {
                result = new H2UNakMessage(uiUnitId);
            }
            else if (iCmdId == Messages.Prepare2RUP.Command.Id)
            {
                result = new H2UPrepare2RUPMessage(uiUnitId);
            }
            else if (iCmdId == Messages.ResetBuffer.Command.Id)
            {
                result = new H2UResetBufferMessage(uiUnitId);
            }
            else if (iCmdId == Messages.SetRTC.Command.Id)
            {
                result = new H2USetRTCMessage(uiUnitId, (DateTime)msgParams[0]);
            }
            else if (iCmdId == Messages.SetToFactory.Command.Id)
            {
                result = new H2USetToFactoryMessage(uiUnitId);
            }
            else if (iCmdId == Messages.SvrStatus.Command.Id)
            {
                result = new H2USvrStatusMessage(uiUnitId, (byte)msgParams[0]);
            }
            else if (iCmdId == Messages.TreeCS.Command.Id)
            {
                result = new H2UTreeCSMessage(uiUnitId);
            }
            else if (iCmdId == Messages.WtdReset.Command.Id)
            {
                result = new H2UWtdResetMessage(uiUnitId);
            }
            else if (iCmdId == Messages.Read.Command.Id)
            {
                // Read and Write go through the by-name methods below, so the string is resolved
                // against the unit parameter table instead of being used as an address.
                result = ReadMessageByParamName(uiUnitId, (string)msgParams[0]);
            }
            else if (iCmdId == Messages.Write.Command.Id)
            {
                result = WriteMessageByParamName(uiUnitId, (string)msgParams[0], msgParams[1], (bool)msgParams[2]);
            }
            return result;
        }

        /// <summary>
        /// Returns an empty template for a message type id. Most types are built with unit id 0,
        /// while SetRTC and SvrStatus use parameterless constructors. No support check is made
        /// here, and an unknown type id returns null.
        /// </summary>
        public override IBaseMessage GetMessageByMsgTypeId(Int32 iMsgTypeId)
        {
            if (iMsgTypeId == Messages.Ack.MessageTypeId)
            {
                return new H2UAckMessage(0);
            }
            else if (iMsgTypeId == Messages.Nak.MessageTypeId)
            {
                return new H2UNakMessage(0);
            }
            else if (iMsgTypeId == Messages.Write.MessageTypeId)
            {
                return new H2UWriteMessage(0);
            }
            else if (iMsgTypeId == Messages.Read.MessageTypeId)
            {
                return new H2UReadMessage(0);
            }
            else if (iMsgTypeId == Messages.SetRTC.MessageTypeId)
            {
                return new H2USetRTCMessage();
            }
            else if (iMsgTypeId == Messages.WtdReset.MessageTypeId)
            {
                return new H2UWtdResetMessage(0);
            }
            else if (iMsgTypeId == Messages.ResetBuffer.MessageTypeId)
            {
                return new H2UResetBufferMessage(0);
            }
            else if (iMsgTypeId == Messages.Calib3DStart.MessageTypeId)
            {
                return new H2U3DCalibStartMessage(0);
            }
            else if (iMsgTypeId == Messages.SvrStatus.MessageTypeId)
            {
                return new H2USvrStatusMessage();
            }
            else if (iMsgTypeId == Messages.SetToFactory.MessageTypeId)
            {
                return new H2USetToFactoryMessage(0);
            }
            else if (iMsgTypeId == Messages.EndFactory.MessageTypeId)
            {
                return new H2UEndFactoryMessage(0);
            }
            else if (iMsgTypeId == Messages.Prepare2RUP.MessageTypeId)
            {
                return new H2UPrepare2RUPMessage(0);
            }
            else if (iMsgTypeId == Messages.BurnImage.MessageTypeId)
            {
                return new H2UBurnImageMessage(0);
            }
            else if (iMsgTypeId == Messages.CalibUnit.MessageTypeId)
            {
                return new H2UCalibUnitMessage(0);
            }
            else if (iMsgTypeId == Messages.EraseFlash.MessageTypeId)
            {
                return new H2UEraseFlashMessage(0);
            }
            else if (iMsgTypeId == Messages.TreeCS.MessageTypeId)
            {
                return new H2UTreeCSMessage(0);
            }
            else if (iMsgTypeId == Messages.FlashUnit.MessageTypeId)
            {
                return new H2UFlashUnitMessage(0);
            }
            return null;
        }

        public override IBaseMessage WriteMessageByParamName(uint uiUnitId, string sParamName, object value, bool bReloadFromFlash)
        {
            // Writes resolve the name through GetWriteParam, a separate lookup from the GetParam
            // used for reads. The value and the reload flag are passed into the message as given.
            var param = UnitParameters.GetWriteParam(sParamName);
            var msg = new H2UWriteUnitParameterMessage(uiUnitId, param, value, bReloadFromFlash);
            return msg;
        }

        public override IBaseMessage ReadMessageByParamName(uint uiUnitId, string sParamName)
        {
            // The resolved parameter object, not the name, is stored in the read message.
            var param = UnitParameters.GetParam(sParamName);
            var msg = new H2UReadMessage(uiUnitId, param);
            return msg;
        }
    }
}
