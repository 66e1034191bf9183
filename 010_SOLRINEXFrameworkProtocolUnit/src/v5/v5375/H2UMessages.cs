/*
 * Extends the host-to-unit table with five reliable commands: write, 3D calibration start, unit
 * calibration, buffer reset and watchdog reset. Unlike the unit-to-host tables, each lookup checks
 * the reliable ids first and only then defers to the v5371 base, so these message classes take
 * precedence for their ids. Every reliable message is built with this table's own Command object.
 * A reliable write by name goes through the overridden WriteMessageByParamName, which validates
 * the value against its unit parameter before building the message.
 */
using System;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;
// The reliable commands' message classes are v5.7's, built with this table's commands.
using SOLRINEX.Framework.Protocol.Unit.v57.Messages.H2U;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5375
{
    class H2UMessages : v5371.H2UMessages
    {
        // The catalogue singleton; a member wins over the namespace v5.Messages in name lookup.
        private static readonly v5.Messages.H2UMessages Messages = v5.Messages.H2UMessages.Messages;

        /// <summary>
        /// A command registered here also needs its branch in each lookup below for this table to
        /// build its message.
        /// </summary>
        internal H2UMessages(IUnitParameters unitParameters)
            : base(unitParameters)
        {
            // All commands that are active for given version must be added here.
            AddCommand(Messages.ReliableWrite);
            AddCommand(Messages.ReliableCalib3DStart);
            AddCommand(Messages.ReliableCalibUnit);
            AddCommand(Messages.ReliableResetBuffer);
            AddCommand(Messages.ReliableWdtReset);
        }

        /// <summary>
        /// The reliable commands are read with this table's commands, so they keep v5's type ids and
        /// names; the other ids go to the base.
        /// </summary>
        public override IBaseMessage GetMessageByBuffer(byte[] buffer)
        {
            // Only the command id taken from the buffer picks the class; the whole buffer is then
            // passed to the chosen constructor.
            var cmdId = ExtractCommandId(buffer);

            if (cmdId == Messages.ReliableWrite.Command.Id)
            {
                return new H2UReliableWriteMessage(Messages.ReliableWrite.Command, buffer);
            }

            if (cmdId == Messages.ReliableCalib3DStart.Command.Id)
            {
                return new H2UReliable3DCalibStartMessage(Messages.ReliableCalib3DStart.Command, buffer);
            }

            if (cmdId == Messages.ReliableCalibUnit.Command.Id)
            {
                return new H2UReliableCalibUnitMessage(Messages.ReliableCalibUnit.Command, buffer);
            }

            if (cmdId == Messages.ReliableResetBuffer.Command.Id)
            {
                return new H2UReliableResetBufferMessage(Messages.ReliableResetBuffer.Command, buffer);
            }

            if (cmdId == Messages.ReliableWdtReset.Command.Id)
            {
                return new H2UReliableWdtResetMessage(Messages.ReliableWdtReset.Command, buffer);
            }

            return base.GetMessageByBuffer(buffer);
        }

        public override IBaseMessage GetMessageByCommandName(string sCommandName, uint uiUnitId, params object[] msgParams)
        {
            // GetCommandId resolves the name for this unit. When the id matches no reliable
            // command, the name, unit and parameters go to the base unchanged.
            var cmdId = GetCommandId(sCommandName, uiUnitId);

            if (cmdId == Messages.ReliableWrite.Command.Id)
            {
                // msgParams must hold the parameter name (string), the value and the reload flag
                // (bool), in that order; the value is checked inside WriteMessageByParamName.
                return WriteMessageByParamName(uiUnitId, (String)msgParams[0], msgParams[1], (bool)msgParams[2]);
            }

            if (cmdId == Messages.ReliableCalib3DStart.Command.Id)
            {
                return new H2UReliable3DCalibStartMessage(Messages.ReliableCalib3DStart.Command, uiUnitId);
            }

            if (cmdId == Messages.ReliableCalibUnit.Command.Id)
            {
                return new H2UReliableCalibUnitMessage(Messages.ReliableCalibUnit.Command, uiUnitId);
            }

            if (cmdId == Messages.ReliableResetBuffer.Command.Id)
            {
                return new H2UReliableResetBufferMessage(Messages.ReliableResetBuffer.Command, uiUnitId);
            }

            if (cmdId == Messages.ReliableWdtReset.Command.Id)
            {
                return new H2UReliableWdtResetMessage(Messages.ReliableWdtReset.Command, uiUnitId);
            }

            return base.GetMessageByCommandName(sCommandName, uiUnitId, msgParams);
        }

        public override IBaseMessage GetMessageByMsgTypeId(int iMsgTypeId)
        {
            if (iMsgTypeId == Messages.ReliableWrite.MessageTypeId)
            {
                // A type-id lookup has no unit, so each message is built with unit id 0.
                return new H2UReliableWriteMessage(Messages.ReliableWrite.Command, 0);
            }

            if (iMsgTypeId == Messages.ReliableCalib3DStart.MessageTypeId)
            {
                return new H2UReliable3DCalibStartMessage(Messages.ReliableCalib3DStart.Command, 0);
            }

            if (iMsgTypeId == Messages.ReliableCalibUnit.MessageTypeId)
            {
                return new H2UReliableCalibUnitMessage(Messages.ReliableCalibUnit.Command, 0);
            }

            if (iMsgTypeId == Messages.ReliableResetBuffer.MessageTypeId)
            {
                return new H2UReliableResetBufferMessage(Messages.ReliableResetBuffer.Command, 0);
            }

            if (iMsgTypeId == Messages.ReliableWdtReset.MessageTypeId)
            {
                return new H2UReliableWdtResetMessage(Messages.ReliableWdtReset.Command, 0);
            }

            return base.GetMessageByMsgTypeId(iMsgTypeId);
        }

        /// <summary>
        /// A write by parameter name on this table either yields an
        /// H2UReliableWriteUnitParameterMessage or throws.
        /// </summary>
        public override IBaseMessage WriteMessageByParamName(uint uiUnitId, String sParamName, object value, bool bReloadFromFlash)
        {
            var objParam = UnitParameters.GetWriteParam(sParamName);
            // A value that fails IsValid throws SOLRINEXProtocolException with no inner exception.
            // String parameters report their MaxByteCount as the character limit, and all others
            // report their MinValue to MaxValue range.
            if (!objParam.IsValid(value))
            {
                var str = objParam as Message.Param.UnitParameterString;
                if (str != null)
                {
                    throw new Base.Interface.Exceptions.SOLRINEXProtocolException(String.Format("UnitParameter '{0}' must not exceed {1} characters. {2}.", objParam.Name, objParam.MaxByteCount, objParam), null);
                }
                throw new Base.Interface.Exceptions.SOLRINEXProtocolException(String.Format("UnitParameter '{0}' value must be between {1} and {2}. {3}.", objParam.Name, objParam.MinValue, objParam.MaxValue, objParam), null);
            }
            // The reliable write command, unit, parameter, value and reload flag all go into the
            // message, with bReloadFromFlash passed through unchanged.
            var msgReliableWriteUnitParameter = new H2UReliableWriteUnitParameterMessage(Messages.ReliableWrite.Command, uiUnitId, objParam, value, bReloadFromFlash);
            return msgReliableWriteUnitParameter;
        }
    }
}
