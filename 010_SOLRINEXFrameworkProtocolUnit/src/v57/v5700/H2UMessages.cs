/*
 * Turns host-to-unit commands into message objects for this protocol version, by raw buffer, by
 * command name with arguments, or by message type id. The constructor fills the base class's
 * command table from the shared v57 catalogue. GetMessageByCommandName resolves a name to an id
 * through that table and dispatches on the id, so names only resolve to commands registered there.
 * Parameter reads and writes look the parameter up in the UnitParameters held by the base class;
 * writes check the value first. Unknown ids or names throw when building from a buffer, and give
 * null when building by name or type id.
 */
using System;
using SOLRINEX.Framework.Protocol.Base.Interface.Exceptions;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;
using SOLRINEX.Framework.Protocol.Unit.v57.Message.Param;
using UnitParameterString = SOLRINEX.Framework.Protocol.Unit.v6.Message.Param.UnitParameterString;
using SOLRINEX.Framework.Protocol.Unit.v57.Messages;
using SOLRINEX.Framework.Protocol.Unit.v57.Messages.H2U;

namespace SOLRINEX.Framework.Protocol.Unit.v57.v5700
{
    /// <summary>
    /// Host-to-unit messages of this protocol version. The reliable commands are registered after
    /// the plain ones that share their names, so building by name ("Write", "WdtReset", ...) gives
    /// the reliable message, while buffers and type ids of both kinds are still understood.
    /// </summary>
    class H2UMessages : BaseH2UMessages
    {
        // The catalogue singleton; a member wins over the namespace v57.Messages in name lookup.
        private static readonly v57.Messages.H2UMessages Messages = v57.Messages.H2UMessages.Messages;

        internal H2UMessages(IUnitParameters unitParameters)
            : base(unitParameters)
        {
            // PrepareProfileWrite is a Write (id 3) on the wire; its extended id keeps it apart, and a
            // buffer read by id 3 alone is a Write.
            AddCommand(Messages.PrepareProfileWrite);
            AddCommand(Messages.Ack);
            AddCommand(Messages.Nak);
            AddCommand(Messages.Write);
            AddCommand(Messages.Read);
            AddCommand(Messages.SetRTC);
            AddCommand(Messages.WdtReset);
            AddCommand(Messages.ResetBuffer);
            AddCommand(Messages.Calib3DStart);
            AddCommand(Messages.CalibUnit);
            AddCommand(Messages.EraseFlash);
            AddCommand(Messages.TreeCS);
            AddCommand(Messages.FlashUnit);
            AddCommand(Messages.SvrStatus);
            AddCommand(Messages.SetToFactory);
            AddCommand(Messages.EndFactory);
            AddCommand(Messages.Prepare2RUP);
            AddCommand(Messages.BurnImage);
            AddCommand(Messages.DisplayTest);
            // The five reliable variants go in last, after every plain command. The class summary
            // ties name lookup to this order, so keep them after their plain counterparts when
            // adding commands.
            AddCommand(Messages.ReliableWrite);
            AddCommand(Messages.ReliableWdtReset);
            AddCommand(Messages.ReliableResetBuffer);
            AddCommand(Messages.ReliableCalib3DStart);
            AddCommand(Messages.ReliableCalibUnit);
        }

        /// <summary>
        /// Builds a host-to-unit message from raw bytes, picking the class by the command byte; an
        /// unknown id throws.
        /// </summary>
        public override IBaseMessage GetMessageByBuffer(byte[] buffer)
        {
            // The ids are tested top to bottom and the first match returns. A PrepareProfileWrite
            // buffer has no branch of its own here and comes back as a Write; only the type-id
            // overload below tells it apart.
            var cmdId = ExtractCommandId(buffer);
            if (cmdId == Messages.Ack.Command.Id)
                return new H2UAckMessage(buffer);
            if (cmdId == Messages.Nak.Command.Id)
                return new H2UNakMessage(buffer);
            if (cmdId == Messages.Write.Command.Id)
                return new H2UWriteMessage(buffer);
            if (cmdId == Messages.Read.Command.Id)
                return new H2UReadMessage(buffer);
            if (cmdId == Messages.SetRTC.Command.Id)
                return new H2USetRTCMessage(buffer);
            if (cmdId == Messages.WdtReset.Command.Id)
                return new H2UWdtResetMessage(buffer);
            if (cmdId == Messages.ResetBuffer.Command.Id)
                return new H2UResetBufferMessage(buffer);
            if (cmdId == Messages.Calib3DStart.Command.Id)
                return new H2U3DCalibStartMessage(buffer);
            if (cmdId == Messages.CalibUnit.Command.Id)
                return new H2UCalibUnitMessage(buffer);
            if (cmdId == Messages.EraseFlash.Command.Id)
                return new H2UEraseFlashMessage(buffer);
            if (cmdId == Messages.TreeCS.Command.Id)
                return new H2UTreeCSMessage(buffer);
            if (cmdId == Messages.FlashUnit.Command.Id)
                return new H2UFlashUnitMessage(buffer);
            if (cmdId == Messages.SvrStatus.Command.Id)
                return new H2USvrStatusMessage(buffer);
            if (cmdId == Messages.SetToFactory.Command.Id)
                return new H2USetToFactoryMessage(buffer);
            if (cmdId == Messages.EndFactory.Command.Id)
                return new H2UEndFactoryMessage(buffer);
            if (cmdId == Messages.Prepare2RUP.Command.Id)
                return new H2UPrepare2RUPMessage(buffer);
            if (cmdId == Messages.BurnImage.Command.Id)
                return new H2UBurnImageMessage(buffer);
            if (cmdId == Messages.DisplayTest.Command.Id)
                return new H2UDisplayTestMessage(buffer);
            if (cmdId == Messages.ReliableWrite.Command.Id)
                return new H2UReliableWriteMessage(buffer);
            if (cmdId == Messages.ReliableWdtReset.Command.Id)
                return new H2UReliableWdtResetMessage(buffer);
            if (cmdId == Messages.ReliableResetBuffer.Command.Id)
                return new H2UReliableResetBufferMessage(buffer);
            if (cmdId == Messages.ReliableCalib3DStart.Command.Id)
                return new H2UReliable3DCalibStartMessage(buffer);
            if (cmdId == Messages.ReliableCalibUnit.Command.Id)
                return new H2UReliableCalibUnitMessage(buffer);

            // The command name argument is null because only the numeric id is known at this
            // point; the buffer is passed along for diagnostics.
            throw new Interface.Exceptions.UnsupportedCommandException(cmdId, null, buffer);
        }

        /// <summary>
        /// Builds an outgoing message for a unit; msgParams holds the arguments each command
        /// expects, in order and of the boxed types the casts require.
        /// </summary>
        public override IBaseMessage GetMessageByCommandName(string sCommandName, uint uiUnitId, params object[] msgParams)
        {
            // Everything below dispatches on this id rather than on the name. The one exception is
            // the PrepareProfileWrite branch, which checks the name again.
            var cmdId = GetCommandId(sCommandName, uiUnitId);

            // Reliable commands first: they carry the names of the plain ones.
            if (cmdId == Messages.ReliableWrite.Command.Id)
            {
                // The check only rejects too few arguments; extra arguments are ignored. The casts
                // below unbox, so each argument must be boxed as exactly that type or an
                // InvalidCastException is thrown.
                CheckParameters(Messages.ReliableWrite, 3, msgParams);
                // A reliable write is routed through WriteMessageByParamName, so it gets the same
                // parameter lookup and range check as any other write. msgParams[1] stays an
                // object because its type depends on the parameter.
                return WriteMessageByParamName(uiUnitId, (string)msgParams[0], msgParams[1], (bool)msgParams[2]);
            }
            if (cmdId == Messages.ReliableWdtReset.Command.Id)
                return new H2UReliableWdtResetMessage(uiUnitId);
            if (cmdId == Messages.ReliableResetBuffer.Command.Id)
                return new H2UReliableResetBufferMessage(uiUnitId);
            if (cmdId == Messages.ReliableCalib3DStart.Command.Id)
                return new H2UReliable3DCalibStartMessage(uiUnitId);
            if (cmdId == Messages.ReliableCalibUnit.Command.Id)
                return new H2UReliableCalibUnitMessage(uiUnitId);

            // The plain Write, WdtReset, ResetBuffer, Calib3DStart and CalibUnit commands have no
            // branch in this method. An id that matches none of the branches falls through to the
            // null return at the end.
            if (cmdId == Messages.Ack.Command.Id)
                return new H2UAckMessage(uiUnitId);
            if (cmdId == Messages.Nak.Command.Id)
                return new H2UNakMessage(uiUnitId);
            if (cmdId == Messages.Read.Command.Id)
            {
                CheckParameters(Messages.Read, 1, msgParams);
                return ReadMessageByParamName(uiUnitId, (string)msgParams[0]);
            }
            if (cmdId == Messages.SetRTC.Command.Id)
            {
                CheckParameters(Messages.SetRTC, 1, msgParams);
                // The argument must be a boxed DateTime. A string such as a formatted date fails
                // the unboxing cast instead of being parsed.
                return new H2USetRTCMessage(uiUnitId, (DateTime)msgParams[0]);
            }
            if (cmdId == Messages.EraseFlash.Command.Id)
            {
                CheckParameters(Messages.EraseFlash, 1, msgParams);
                // This constructor takes the byte argument first and the unit id second, the
                // reverse of the other constructors here. For example, passing the int 1 instead
                // of (byte)1 throws, because unboxing an int as a byte is not allowed.
                return new H2UEraseFlashMessage((byte)msgParams[0], uiUnitId);
            }
            if (cmdId == Messages.TreeCS.Command.Id)
                return new H2UTreeCSMessage(uiUnitId);
            if (cmdId == Messages.FlashUnit.Command.Id)
                return new H2UFlashUnitMessage(uiUnitId);
            if (cmdId == Messages.SvrStatus.Command.Id)
            {
                CheckParameters(Messages.SvrStatus, 1, msgParams);
                return new H2USvrStatusMessage(uiUnitId, (byte)msgParams[0]);
            }
            if (cmdId == Messages.SetToFactory.Command.Id)
                return new H2USetToFactoryMessage(uiUnitId);
            if (cmdId == Messages.EndFactory.Command.Id)
                return new H2UEndFactoryMessage(uiUnitId);
            if (cmdId == Messages.Prepare2RUP.Command.Id)
                return new H2UPrepare2RUPMessage(uiUnitId);
            if (cmdId == Messages.BurnImage.Command.Id)
                return new H2UBurnImageMessage(uiUnitId);
            if (cmdId == Messages.DisplayTest.Command.Id)
            {
                CheckParameters(Messages.DisplayTest, 1, msgParams);
                return new H2UDisplayTestMessage(uiUnitId, (byte)msgParams[0]);
            }
            // The name is compared as well as the id (ignoring case), because another command name
            // can resolve to the same id. Only the PrepareProfileWrite name itself produces this
            // message.
            if (cmdId == Messages.PrepareProfileWrite.Command.Id &&
                Messages.PrepareProfileWrite.Command.Name.Equals(sCommandName, StringComparison.OrdinalIgnoreCase))
            {
                CheckParameters(Messages.PrepareProfileWrite, 3, msgParams);
                // The three arguments must be boxed as ushort, byte and bool, in that order. A
                // plain int literal for either of the first two throws on unboxing.
                return new H2UPrepareWriteProfileMessage(uiUnitId, (ushort)msgParams[0], (byte)msgParams[1], (bool)msgParams[2]);
            }

            // Unknown names give null.
            return null;
        }

        /// <summary>
        /// PrepareProfileWrite is a Write on the wire, so only its type id tells it apart.
        /// </summary>
        public override IBaseMessage GetMessageByBuffer(int iMsgTypeId, byte[] buffer)
        {
            // This check must run before the base lookup. By command byte alone the buffer would
            // be read as a Write.
            if (iMsgTypeId == Messages.PrepareProfileWrite.MessageTypeId)
                return new H2UPrepareWriteProfileMessage(buffer);
            // Every other type id is handled by the base implementation.
            return base.GetMessageByBuffer(iMsgTypeId, buffer);
        }

        /// <summary>
        /// Returns an empty message for a message type id, with unit id 0; unknown ids give null.
        /// </summary>
        public override IBaseMessage GetMessageByMsgTypeId(int iMsgTypeId)
        {
            // Each branch gives an unfilled message for deserialization. Most pass unit id 0;
            // SetRTC, SvrStatus, DisplayTest and PrepareProfileWrite use their parameterless
            // constructors instead.
            if (iMsgTypeId == Messages.Ack.MessageTypeId)
                return new H2UAckMessage(0);
            if (iMsgTypeId == Messages.Nak.MessageTypeId)
                return new H2UNakMessage(0);
            if (iMsgTypeId == Messages.Write.MessageTypeId)
                return new H2UWriteMessage(0);
            if (iMsgTypeId == Messages.Read.MessageTypeId)
                return new H2UReadMessage(0);
            if (iMsgTypeId == Messages.SetRTC.MessageTypeId)
                return new H2USetRTCMessage();
            if (iMsgTypeId == Messages.WdtReset.MessageTypeId)
                return new H2UWdtResetMessage(0);
            if (iMsgTypeId == Messages.ResetBuffer.MessageTypeId)
                return new H2UResetBufferMessage(0);
            if (iMsgTypeId == Messages.Calib3DStart.MessageTypeId)
                return new H2U3DCalibStartMessage(0);
            if (iMsgTypeId == Messages.CalibUnit.MessageTypeId)
                return new H2UCalibUnitMessage(0);
            if (iMsgTypeId == Messages.EraseFlash.MessageTypeId)
                return new H2UEraseFlashMessage(0);
            if (iMsgTypeId == Messages.TreeCS.MessageTypeId)
                return new H2UTreeCSMessage(0);
            if (iMsgTypeId == Messages.FlashUnit.MessageTypeId)
                return new H2UFlashUnitMessage(0);
            if (iMsgTypeId == Messages.SvrStatus.MessageTypeId)
                return new H2USvrStatusMessage();
            if (iMsgTypeId == Messages.SetToFactory.MessageTypeId)
                return new H2USetToFactoryMessage(0);
            if (iMsgTypeId == Messages.EndFactory.MessageTypeId)
                return new H2UEndFactoryMessage(0);
            if (iMsgTypeId == Messages.Prepare2RUP.MessageTypeId)
                return new H2UPrepare2RUPMessage(0);
            if (iMsgTypeId == Messages.BurnImage.MessageTypeId)
                return new H2UBurnImageMessage(0);
            if (iMsgTypeId == Messages.DisplayTest.MessageTypeId)
                return new H2UDisplayTestMessage();
            if (iMsgTypeId == Messages.ReliableWrite.MessageTypeId)
                return new H2UReliableWriteMessage(0);
            if (iMsgTypeId == Messages.ReliableWdtReset.MessageTypeId)
                return new H2UReliableWdtResetMessage(0);
            if (iMsgTypeId == Messages.ReliableResetBuffer.MessageTypeId)
                return new H2UReliableResetBufferMessage(0);
            if (iMsgTypeId == Messages.ReliableCalib3DStart.MessageTypeId)
                return new H2UReliable3DCalibStartMessage(0);
            if (iMsgTypeId == Messages.ReliableCalibUnit.MessageTypeId)
                return new H2UReliableCalibUnitMessage(0);
            // PrepareProfileWrite is tested last. No other branch in this chain compares against
            // its type id, so its position only matters if a new id is added that overlaps it.
            if (iMsgTypeId == Messages.PrepareProfileWrite.MessageTypeId)
                return new H2UPrepareWriteProfileMessage();

            return null;
        }

        /// <summary>
        /// Writes go out as reliable writes in this version. The value is checked against the
        /// parameter's limits first, so an out-of-range value never reaches the unit.
        /// </summary>
        public override IBaseMessage WriteMessageByParamName(uint uiUnitId, string sParamName, object value, bool bReloadFromFlash)
        {
            // GetWriteParam resolves the name to the parameter definition. That definition
            // supplies both the validity check and the limits used in the error text.
            var uiParam = UnitParameters.GetWriteParam(sParamName);
            if (!uiParam.IsValid(value))
            {
                // String parameters are limited by their byte count, so they get a length message.
                // Every other type is reported with its minimum and maximum.
                if (uiParam is UnitParameterString)
                {
                    throw new SOLRINEXProtocolException(string.Format("UnitParameter '{0}' must not exceed {1} characters. {2}.", uiParam.Name, uiParam.MaxByteCount, uiParam), null);
                }
                throw new SOLRINEXProtocolException(string.Format("UnitParameter '{0}' value must be between {1} and {2}. {3}.", uiParam.Name, uiParam.MinValue, uiParam.MaxValue, uiParam), null);
            }
            // The message is built only after validation passes. A value that fails IsValid never
            // produces a message object.
            return new H2UReliableWriteUnitParameterMessage(uiUnitId, uiParam, value, bReloadFromFlash);
        }

        public override IBaseMessage ReadMessageByParamName(uint uiUnitId, string sParamName)
        {
            // Reads carry no value, so there is nothing to validate. The lookup uses GetParam
            // here, not GetWriteParam.
            var uiParam = UnitParameters.GetParam(sParamName);
            return new H2UReadUnitParameterMessage(uiUnitId, uiParam);
        }

        private static void CheckParameters(Interface.Message.IUnitMessageInfo info, int iExpected, object[] msgParams)
        {
            // A null argument array counts as zero arguments. For example, SetRTC called with no
            // arguments gives 0 against 1 expected and throws, naming the command.
            int iProvided = msgParams == null ? 0 : msgParams.Length;
            // Only a shortfall is an error. More arguments than expected pass the check, and the
            // callers simply read the first ones.
            if (iProvided < iExpected)
            {
                throw new SOLRINEXProtocolException(
                    string.Format(FMT_INSUFFICIENT_NUMBER_OF_PARAMETERS, info.Command.Name, iExpected, iProvided), null);
            }
        }
    }
}
