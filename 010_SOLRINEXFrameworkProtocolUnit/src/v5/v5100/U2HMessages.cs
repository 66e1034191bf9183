/*
 * Maps unit-to-host commands of the first v5 release to their message classes in three ways: from
 * a received buffer, from a command name plus constructor values, and from a message type id for
 * an empty instance. The constructor registers commands from the shared catalogue with the base
 * table. The buffer and name lookups first ask the base class whether the command is registered,
 * and only then walk an if-chain that compares against the catalogue's ids. The type-id lookup
 * skips that registration check and compares catalogue type ids directly. When nothing matches,
 * each lookup returns null.
 */
using System;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.v5.Messages;
using SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5100
{
    /// <summary>
    /// U2H messages of the first v5 release: the root of the v5 unit-to-host chain. Every later
    /// release derives from it and tries this table first.
    /// </summary>
    internal class U2HMessages : BaseU2HMessages
    {
        // The catalogue singleton; a member wins over the namespace v5.Messages in name lookup.
        private static readonly v5.Messages.U2HMessages Messages = v5.Messages.U2HMessages.Messages;

        /// <summary>
        /// Every command this table decodes is registered here; GetMessageByBuffer returns null
        /// for any other command id. The generic command (0x66) is registered for its id only:
        /// the releases that know its structures decode it.
        /// </summary>
        internal U2HMessages()
        {
            // IsCommandSupported checks this registered set in both the buffer and the name
            // lookup. A new message therefore needs both an AddCommand line here and a branch
            // below. A branch without registration is never reached, and a registration without a
            // branch yields null.
            AddCommand(Messages.Ack);
            AddCommand(Messages.CalibAck);
            AddCommand(Messages.ReadResponse);
            AddCommand(Messages.GraphData);
            AddCommand(Messages.Dallas);
            AddCommand(Messages.Reconnect);
            AddCommand(Messages.Reset);
            AddCommand(Messages.SSNBias);
            AddCommand(Messages.GPS);
            AddCommand(Messages.StartInstallation);
            AddCommand(Messages.EndInstallation);
            AddCommand(Messages.SystemState);
            AddCommand(Messages.FactoryStatus);
            AddCommand(Messages.CalibPoints);
            AddCommand(Messages.GetRTC);
            AddCommand(Messages.ReadyToFlash);
            AddCommand(Messages.DisconnectPower);
            AddCommand(Messages.ReconnectPower);
            AddCommand(Messages.TamperingUnit);
            AddCommand(Messages.PostProblem);
            AddCommand(Messages.BatteryUnder25);
            AddCommand(Messages.BatteryUnder4);
            AddCommand(Messages.ChargerOverTemp);
            AddCommand(Messages.ChargerTempOk);
            AddCommand(Messages.UnitOverTemp);
            AddCommand(Messages.UnitTempOk);
            AddCommand(Messages.WriteAck);
            // GetMessageByBuffer has no branch for this id. A buffer carrying it passes the
            // support check and then falls through to the final null.
            AddCommand(Messages.GenericCommand);
        }

        /// <summary>
        /// Decodes a raw buffer into its typed message, or returns null when the command id is not
        /// registered or has no message class here.
        /// </summary>
        public override IBaseMessage GetMessageByBuffer(byte[] buffer)
        {
            // Every branch below compares against this id. The whole buffer, not only its payload,
            // is then handed to the chosen constructor.
            byte cmdId = ExtractCommandId(buffer);
            // Unregistered ids stop here, before any constructor runs, so the chain below only
            // sees ids that were added in the constructor.
            if (!IsCommandSupported(cmdId))
                return null;

            // Branches are tried top to bottom and the first equal id wins. Order only matters
            // where catalogue entries share an id. SSNBias and SSNBias2 do, and they are split
            // inside a single branch rather than by two branches.
            if (cmdId == Messages.Ack.Command.Id) return new U2HAckMessage(buffer);
            if (cmdId == Messages.CalibAck.Command.Id) return new U2HCalibAckMessage(buffer);
            if (cmdId == Messages.ReadResponse.Command.Id) return new U2HReadResponseMessage(buffer);
            if (cmdId == Messages.GraphData.Command.Id) return new U2HGraphDataMessage(buffer);
            if (cmdId == Messages.Dallas.Command.Id) return new U2HDallasMessage(buffer);
            if (cmdId == Messages.Reconnect.Command.Id) return new U2HReconnectMessage(buffer);
            if (cmdId == Messages.Reset.Command.Id) return new U2HResetMessage(buffer);
            if (cmdId == Messages.SSNBias.Command.Id)
            {
                // SSNBias and SSNBias2 share name and id; only their data length tells them apart.
                if (ExtractDataLength(buffer) == Messages.SSNBias2.Command.DataLength)
                    return new U2HSSNBiasMessage2(buffer);
                // This includes lengths that match neither form, since no length check is made on
                // this path.
                return new U2HSSNBiasMessage(buffer);
            }
            if (cmdId == Messages.GPS.Command.Id) return new U2HGPSMessage(buffer);
            if (cmdId == Messages.StartInstallation.Command.Id) return new U2HStartInstallationMessage(buffer);
            if (cmdId == Messages.EndInstallation.Command.Id) return new U2HEndInstallationMessage(buffer);
            if (cmdId == Messages.SystemState.Command.Id) return new U2HSystemStateMessage(buffer);
            if (cmdId == Messages.FactoryStatus.Command.Id) return new U2HFactoryStatusMessage(buffer);
            if (cmdId == Messages.CalibPoints.Command.Id) return new U2HCalibPointsMessage(buffer);
            if (cmdId == Messages.GetRTC.Command.Id) return new U2HGetRTCMessage(buffer);
            if (cmdId == Messages.ReadyToFlash.Command.Id) return new U2HReadyToFlashMessage(buffer);
            if (cmdId == Messages.DisconnectPower.Command.Id) return new U2HDisconnectPowerMessage(buffer);
            if (cmdId == Messages.ReconnectPower.Command.Id) return new U2HReconnectPowerMessage(buffer);
            if (cmdId == Messages.TamperingUnit.Command.Id) return new U2HTamperingUnitMessage(buffer);
            if (cmdId == Messages.PostProblem.Command.Id) return new U2HPostProblemMessage(buffer);
            if (cmdId == Messages.BatteryUnder25.Command.Id) return new U2HBatteryUnder25Message(buffer);
            if (cmdId == Messages.BatteryUnder4.Command.Id) return new U2HBatteryUnder4Message(buffer);
            if (cmdId == Messages.ChargerOverTemp.Command.Id) return new U2HChargerOverTempMessage(buffer);
            if (cmdId == Messages.ChargerTempOk.Command.Id) return new U2HChargerTempOkMessage(buffer);
            if (cmdId == Messages.UnitOverTemp.Command.Id) return new U2HUnitOverTempMessage(buffer);
            if (cmdId == Messages.UnitTempOk.Command.Id) return new U2HUnitTempOkMessage(buffer);
            if (cmdId == Messages.WriteAck.Command.Id) return new U2HWriteAckMessage(buffer);

            // Reached for a registered id that has no branch here, which in this table is the
            // generic command.
            return null;
        }

        /// <summary>
        /// Builds a message by command name; msgParams follow the message constructor after the
        /// unit id, in order and with its types. Unknown names give null.
        /// </summary>
        public override IBaseMessage GetMessageByCommandName(string sCommandName, uint uiUnitId, params object[] msgParams)
        {
            // The name is checked before anything else, so an unknown name returns null without
            // msgParams being read.
            if (!IsCommandSupported(sCommandName))
                return null;
            // The name is turned back into an id so the branches can compare the same catalogue
            // ids as GetMessageByBuffer. GetCommandId also receives the unit id.
            byte cmdId = GetCommandId(sCommandName, uiUnitId);

            // Each cast unboxes an exact type rather than converting. A byte value passed as a
            // boxed int, such as 5 rather than (byte)5, throws InvalidCastException. Too few
            // msgParams throws IndexOutOfRangeException, and extra values are ignored.
            if (cmdId == Messages.Ack.Command.Id) return new U2HAckMessage(uiUnitId, (byte)msgParams[0], (DateTime)msgParams[1]);
            if (cmdId == Messages.CalibAck.Command.Id) return new U2HCalibAckMessage(uiUnitId, (short)msgParams[0], (short)msgParams[1], (short)msgParams[2], (DateTime)msgParams[3]);
            if (cmdId == Messages.ReadResponse.Command.Id) return new U2HReadResponseMessage(uiUnitId, (int)msgParams[0], (byte[])msgParams[1], (DateTime)msgParams[2]);
            // GraphData takes five shorts and, unlike most of its neighbours, no DateTime.
            if (cmdId == Messages.GraphData.Command.Id) return new U2HGraphDataMessage(uiUnitId, (short)msgParams[0], (short)msgParams[1], (short)msgParams[2], (short)msgParams[3], (short)msgParams[4]);
            if (cmdId == Messages.Dallas.Command.Id) return new U2HDallasMessage(uiUnitId, (byte[])msgParams[0], (DateTime)msgParams[1]);
            if (cmdId == Messages.Reconnect.Command.Id) return new U2HReconnectMessage(uiUnitId, (DateTime)msgParams[0]);
            if (cmdId == Messages.Reset.Command.Id) return new U2HResetMessage(uiUnitId, (byte)msgParams[0], (DateTime)msgParams[1]);
            // Building by name always creates the SSNBias2 form from three shorts and a time. This
            // lookup offers no way to request the first SSNBias class.
            if (cmdId == Messages.SSNBias.Command.Id) return new U2HSSNBiasMessage2(uiUnitId, (short)msgParams[0], (short)msgParams[1], (short)msgParams[2], (DateTime)msgParams[3]);
            if (cmdId == Messages.GPS.Command.Id) return new U2HGPSMessage(uiUnitId, (string)msgParams[0], (DateTime)msgParams[1]);
            // StartInstallation, EndInstallation, SystemState, FactoryStatus and PostProblem take
            // a single value and no DateTime, so callers pass exactly one parameter for them.
            if (cmdId == Messages.StartInstallation.Command.Id) return new U2HStartInstallationMessage(uiUnitId, (byte)msgParams[0]);
            if (cmdId == Messages.EndInstallation.Command.Id) return new U2HEndInstallationMessage(uiUnitId, (byte)msgParams[0]);
            if (cmdId == Messages.SystemState.Command.Id) return new U2HSystemStateMessage(uiUnitId, (byte)msgParams[0]);
            if (cmdId == Messages.FactoryStatus.Command.Id) return new U2HFactoryStatusMessage(uiUnitId, (short)msgParams[0]);
            // The second value must be a short[][]. A rectangular short[,] or an object[] holding
            // arrays fails the cast.
            if (cmdId == Messages.CalibPoints.Command.Id) return new U2HCalibPointsMessage(uiUnitId, (short)msgParams[0], (short[][])msgParams[1], (DateTime)msgParams[2]);
            if (cmdId == Messages.GetRTC.Command.Id) return new U2HGetRTCMessage(uiUnitId, (DateTime)msgParams[0]);
            if (cmdId == Messages.ReadyToFlash.Command.Id) return new U2HReadyToFlashMessage(uiUnitId, (DateTime)msgParams[0]);
            if (cmdId == Messages.DisconnectPower.Command.Id) return new U2HDisconnectPowerMessage(uiUnitId, (DateTime)msgParams[0]);
            if (cmdId == Messages.ReconnectPower.Command.Id) return new U2HReconnectPowerMessage(uiUnitId, (DateTime)msgParams[0]);
            if (cmdId == Messages.TamperingUnit.Command.Id) return new U2HTamperingUnitMessage(uiUnitId, (byte)msgParams[0], (DateTime)msgParams[1]);
            if (cmdId == Messages.PostProblem.Command.Id) return new U2HPostProblemMessage(uiUnitId, (byte)msgParams[0]);
            if (cmdId == Messages.BatteryUnder25.Command.Id) return new U2HBatteryUnder25Message(uiUnitId, (DateTime)msgParams[0]);
            if (cmdId == Messages.BatteryUnder4.Command.Id) return new U2HBatteryUnder4Message(uiUnitId, (DateTime)msgParams[0]);
            if (cmdId == Messages.ChargerOverTemp.Command.Id) return new U2HChargerOverTempMessage(uiUnitId, (byte)msgParams[0], (DateTime)msgParams[1]);
            if (cmdId == Messages.ChargerTempOk.Command.Id) return new U2HChargerTempOkMessage(uiUnitId, (byte)msgParams[0], (DateTime)msgParams[1]);
            if (cmdId == Messages.UnitOverTemp.Command.Id) return new U2HUnitOverTempMessage(uiUnitId, (byte)msgParams[0], (DateTime)msgParams[1]);
            if (cmdId == Messages.UnitTempOk.Command.Id) return new U2HUnitTempOkMessage(uiUnitId, (byte)msgParams[0], (DateTime)msgParams[1]);
            // WriteAck needs five values in this exact order: byte, uint, short, byte, DateTime. A
            // uint supplied as a boxed int fails the cast.
            if (cmdId == Messages.WriteAck.Command.Id) return new U2HWriteAckMessage(uiUnitId, (byte)msgParams[0], (uint)msgParams[1], (short)msgParams[2], (byte)msgParams[3], (DateTime)msgParams[4]);

            // Reached when a name is registered but its id has no branch, such as the generic
            // command. In that case msgParams is never read.
            return null;
        }

        /// <summary>
        /// Creates an empty message for a type id, to be filled later; unknown ids give null.
        /// </summary>
        public override IBaseMessage GetMessageByMsgTypeId(int iMsgTypeId)
        {
            // No IsCommandSupported check is made here, so the answer depends only on the
            // catalogue's type ids. An id without a branch returns null, and that includes the
            // generic command's.
            if (iMsgTypeId == Messages.Ack.MessageTypeId) return new U2HAckMessage();
            if (iMsgTypeId == Messages.CalibAck.MessageTypeId) return new U2HCalibAckMessage();
            if (iMsgTypeId == Messages.ReadResponse.MessageTypeId) return new U2HReadResponseMessage();
            if (iMsgTypeId == Messages.GraphData.MessageTypeId) return new U2HGraphDataMessage();
            if (iMsgTypeId == Messages.Dallas.MessageTypeId) return new U2HDallasMessage();
            if (iMsgTypeId == Messages.Reconnect.MessageTypeId) return new U2HReconnectMessage();
            if (iMsgTypeId == Messages.Reset.MessageTypeId) return new U2HResetMessage();
            // A SSNBias type id creates the first SSNBias class. SSNBias2 has no branch of its own
            // in this lookup.
            if (iMsgTypeId == Messages.SSNBias.MessageTypeId) return new U2HSSNBiasMessage();
            if (iMsgTypeId == Messages.GPS.MessageTypeId) return new U2HGPSMessage();
            if (iMsgTypeId == Messages.StartInstallation.MessageTypeId) return new U2HStartInstallationMessage();
            if (iMsgTypeId == Messages.EndInstallation.MessageTypeId) return new U2HEndInstallationMessage();
            if (iMsgTypeId == Messages.SystemState.MessageTypeId) return new U2HSystemStateMessage();
            if (iMsgTypeId == Messages.FactoryStatus.MessageTypeId) return new U2HFactoryStatusMessage();
            if (iMsgTypeId == Messages.CalibPoints.MessageTypeId) return new U2HCalibPointsMessage();
            if (iMsgTypeId == Messages.GetRTC.MessageTypeId) return new U2HGetRTCMessage();
            if (iMsgTypeId == Messages.ReadyToFlash.MessageTypeId) return new U2HReadyToFlashMessage();
            if (iMsgTypeId == Messages.DisconnectPower.MessageTypeId) return new U2HDisconnectPowerMessage();
            if (iMsgTypeId == Messages.ReconnectPower.MessageTypeId) return new U2HReconnectPowerMessage();
            if (iMsgTypeId == Messages.TamperingUnit.MessageTypeId) return new U2HTamperingUnitMessage();
            if (iMsgTypeId == Messages.PostProblem.MessageTypeId) return new U2HPostProblemMessage();
            if (iMsgTypeId == Messages.BatteryUnder25.MessageTypeId) return new U2HBatteryUnder25Message();
            if (iMsgTypeId == Messages.BatteryUnder4.MessageTypeId) return new U2HBatteryUnder4Message();
            if (iMsgTypeId == Messages.ChargerOverTemp.MessageTypeId) return new U2HChargerOverTempMessage();
            if (iMsgTypeId == Messages.ChargerTempOk.MessageTypeId) return new U2HChargerTempOkMessage();
            if (iMsgTypeId == Messages.UnitOverTemp.MessageTypeId) return new U2HUnitOverTempMessage();
            if (iMsgTypeId == Messages.UnitTempOk.MessageTypeId) return new U2HUnitTempOkMessage();
            if (iMsgTypeId == Messages.WriteAck.MessageTypeId) return new U2HWriteAckMessage();

            return null;
        }
    }
}
