using System;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.v4.Messages;
using SOLRINEX.Framework.Protocol.Unit.v4.Messages.U2H;

namespace SOLRINEX.Framework.Protocol.Unit.v4.v4472
{
    /// <summary>
    /// Maps unit-to-host command ids, raw buffers and message type ids to typed message objects for
    /// this protocol revision.
    /// </summary>
    public class U2HMessages : BaseU2HMessages
    {
        // The catalogue singleton; a member wins over the namespace v4.Messages in name lookup.
        private static readonly v4.Messages.U2HMessages Messages = v4.Messages.U2HMessages.Messages;

        /// <summary>
        /// Only commands registered here pass IsCommandSupported, so a new message type needs an
        /// entry here as well as a branch in each factory method.
        /// </summary>
        internal U2HMessages()
        {
            AddCommand(Messages.Ack.Command);
            AddCommand(Messages.Nak.Command);
            AddCommand(Messages.CalibAck.Command);
            AddCommand(Messages.KeepAlive.Command);
            AddCommand(Messages.Dallas.Command);
            AddCommand(Messages.Reconnect.Command);
            AddCommand(Messages.Reset.Command);
            AddCommand(Messages.Maneuver.Command);
            AddCommand(Messages.GPS.Command);
            AddCommand(Messages.ReadResponse.Command);
            AddCommand(Messages.ModemSWReset.Command);
            AddCommand(Messages.SSNBias.Command);
            AddCommand(Messages.ModemHWReset.Command);
            AddCommand(Messages.TreeCS.Command);
            AddCommand(Messages.AutoCalibDataReady.Command);
            AddCommand(Messages.CimiId.Command);
            AddCommand(Messages.SessionStatistics.Command);
            AddCommand(Messages.StartInstallation.Command);
            AddCommand(Messages.EndInstallation.Command);
            AddCommand(Messages.SpeedProblem.Command);
        }

        #region Factory
        /// <summary>
        /// Builds an outgoing message from positional parameters; each cast must match the runtime
        /// type exactly, since unboxing an int as a short throws InvalidCastException. Returns null
        /// for a name whose id matches no branch.
        /// </summary>
        public override IBaseMessage GetMessageByCommandName(string sCommandName, uint uiUnitId, params object[] msgParams)
        {
            byte cmdId = GetCommandId(sCommandName);

            IBaseMessage msg = null;

            if (cmdId == Messages.Ack.Command.Id)
                msg = new U2HAckMessage(uiUnitId, (byte)msgParams[0]);
            else if (cmdId == Messages.CalibAck.Command.Id)
                msg = new U2HCalibAckMessage(uiUnitId, (short)msgParams[0], (short)msgParams[1], (DateTime)msgParams[2]);
            else if (cmdId == Messages.Dallas.Command.Id)
                msg = new U2HDallasMessage(uiUnitId, (byte[])msgParams[0], (DateTime)msgParams[1]);
            else if (cmdId == Messages.EndInstallation.Command.Id)
                msg = new U2HEndInstallationMessage(uiUnitId, (byte)msgParams[0]);
            else if (cmdId == Messages.GPS.Command.Id)
                msg = new U2HGPSMessage(uiUnitId, (string)msgParams[0]);
            else if (cmdId == Messages.Maneuver.Command.Id)
                msg = new U2HManeuverMessage(uiUnitId, (ushort)msgParams[0], (byte)msgParams[1], (byte)msgParams[2], (sbyte)msgParams[3], (sbyte)msgParams[4], (short)msgParams[5], (DateTime)msgParams[6]);
            else if (cmdId == Messages.ModemHWReset.Command.Id)
                msg = new U2HModemHWResetMessage(uiUnitId, (DateTime)msgParams[0]);
            else if (cmdId == Messages.ModemSWReset.Command.Id)
                msg = new U2HModemSWResetMessage(uiUnitId, (DateTime)msgParams[0]);
            else if (cmdId == Messages.Nak.Command.Id)
                msg = new U2HNakMessage(uiUnitId, (byte)msgParams[0]);
            else if (cmdId == Messages.ReadResponse.Command.Id)
                msg = new U2HReadResponseMessage(uiUnitId, (short)msgParams[0], (byte[])msgParams[1]);
            else if (cmdId == Messages.Reset.Command.Id)
            {
                // Reset has two layouts: with a trailing byte parameter the first form is built;
                // if that parameter is absent or of the wrong type, the cast throws and the
                // shorter Reset2 form is built instead.
                try
                {
                    msg = new U2HResetMessage(uiUnitId, (DateTime)msgParams[0], (byte)msgParams[1]);
                }
                catch (Exception)
                {
                    msg = new U2HResetMessage2(uiUnitId, (DateTime)msgParams[0]);
                }
            }
            else if (cmdId == Messages.SSNBias.Command.Id)
            {
                // SSNBias has two layouts: the first form needs a DateTime third parameter;
                // without one the cast throws and the two-value SSNBias2 form is built.
                try
                {
                    msg = new U2HSSNBiasMessage(uiUnitId, (short)msgParams[0], (short)msgParams[1], (DateTime)msgParams[2]);
                }
                catch (Exception)
                {
                    msg = new U2HSSNBiasMessage2(uiUnitId, (short)msgParams[0], (short)msgParams[1]);
                }
            }
            else if (cmdId == Messages.StartInstallation.Command.Id)
                msg = new U2HStartInstallationMessage(uiUnitId, (byte)msgParams[0]);
            else if (cmdId == Messages.Reconnect.Command.Id)
                msg = new U2HReconnectMessage(uiUnitId, (DateTime)msgParams[0]);
            else if (cmdId == Messages.AutoCalibDataReady.Command.Id)
                msg = new U2HAutoCalibDataReadyMessage(uiUnitId, (DateTime)msgParams[0]);
            else if (cmdId == Messages.TreeCS.Command.Id)
                msg = new U2HTreeCSMessage(uiUnitId, (byte)msgParams[0], (short)msgParams[1], (DateTime)msgParams[2]);
            else if (cmdId == Messages.KeepAlive.Command.Id)
                msg = new U2HKeepAliveMessage(uiUnitId);
#if V4_SESSION_STATISTICS // U2HSessionStatisticsMessage exists nowhere (see README)
            else if (cmdId == Messages.SessionStatistics.Command.Id)
                msg = new U2HSessionStatisticsMessage(uiUnitId, (byte)msgParams[0], (byte)msgParams[1], (byte)msgParams[2], (byte)msgParams[3], (short)msgParams[4], (byte)msgParams[5], (byte)msgParams[6], (byte)msgParams[7], (short)msgParams[8]);
#endif
            else if (cmdId == Messages.SpeedProblem.Command.Id)
                msg = new U2HSpeedProblemMessage(uiUnitId, (short)msgParams[0]);
            else if (cmdId == Messages.CimiId.Command.Id)
                msg = new U2HCimiIdMessage(uiUnitId, (string)msgParams[0]);


            return msg;
        }

        /// <summary>
        /// Returns an empty message to be filled later; an unsupported id returns null before any
        /// branch is tried. Reset and SSNBias always give their first layout here.
        /// </summary>
        public override IBaseMessage GetMessageByCommandId(byte cmdId)
        {
            if (!IsCommandSupported(cmdId))
            {
                return null;
            }

            IBaseMessage msg = null;

            if (cmdId == Messages.Ack.Command.Id)
                msg = new U2HAckMessage();
            else if (cmdId == Messages.CalibAck.Command.Id)
                msg = new U2HCalibAckMessage();
            else if (cmdId == Messages.Dallas.Command.Id)
                msg = new U2HDallasMessage();
            else if (cmdId == Messages.EndInstallation.Command.Id)
                msg = new U2HEndInstallationMessage();
            else if (cmdId == Messages.GPS.Command.Id)
                msg = new U2HGPSMessage();
            else if (cmdId == Messages.Maneuver.Command.Id)
                msg = new U2HManeuverMessage();
            else if (cmdId == Messages.ModemHWReset.Command.Id)
                msg = new U2HModemHWResetMessage();
            else if (cmdId == Messages.ModemSWReset.Command.Id)
                msg = new U2HModemSWResetMessage();
            else if (cmdId == Messages.Nak.Command.Id)
                msg = new U2HNakMessage();
            else if (cmdId == Messages.ReadResponse.Command.Id)
                msg = new U2HReadResponseMessage();
            else if (cmdId == Messages.Reset.Command.Id)
                msg = new U2HResetMessage();
            else if (cmdId == Messages.SSNBias.Command.Id)
                msg = new U2HSSNBiasMessage();
            else if (cmdId == Messages.StartInstallation.Command.Id)
                msg = new U2HStartInstallationMessage();
            else if (cmdId == Messages.Reconnect.Command.Id)
                msg = new U2HReconnectMessage();
            else if (cmdId == Messages.AutoCalibDataReady.Command.Id)
                msg = new U2HAutoCalibDataReadyMessage();
            else if (cmdId == Messages.TreeCS.Command.Id)
                msg = new U2HTreeCSMessage();
            else if (cmdId == Messages.KeepAlive.Command.Id)
                msg = new U2HKeepAliveMessage();
#if V4_SESSION_STATISTICS // U2HSessionStatisticsMessage exists nowhere (see README)
            else if (cmdId == Messages.SessionStatistics.Command.Id)
                msg = new U2HSessionStatisticsMessage();
#endif
            else if (cmdId == Messages.SpeedProblem.Command.Id)
                msg = new U2HSpeedProblemMessage();
            else if (cmdId == Messages.CimiId.Command.Id)
                msg = new U2HCimiIdMessage();

            return msg;
        }

        /// <summary>
        /// Parses an incoming frame; the command id is read from the buffer itself, so a null or
        /// truncated buffer fails inside ExtractCommandId.
        /// </summary>
        public override IBaseMessage GetMessageByBuffer(byte[] buffer)
        {
            // extract command id
            byte cmdId = ExtractCommandId(buffer);

            if (!IsCommandSupported(cmdId))
            {
                return null;
            }

            IBaseMessage msg = null;

            if (cmdId == Messages.Ack.Command.Id)
                msg = new U2HAckMessage(buffer);
            else if (cmdId == Messages.CalibAck.Command.Id)
                msg = new U2HCalibAckMessage(buffer);
            else if (cmdId == Messages.Dallas.Command.Id)
                msg = new U2HDallasMessage(buffer);
            else if (cmdId == Messages.EndInstallation.Command.Id)
                msg = new U2HEndInstallationMessage(buffer);
            else if (cmdId == Messages.GPS.Command.Id)
                msg = new U2HGPSMessage(buffer);
            else if (cmdId == Messages.Maneuver.Command.Id)
                msg = new U2HManeuverMessage(buffer);
            else if (cmdId == Messages.ModemHWReset.Command.Id)
                msg = new U2HModemHWResetMessage(buffer);
            else if (cmdId == Messages.ModemSWReset.Command.Id)
                msg = new U2HModemSWResetMessage(buffer);
            else if (cmdId == Messages.Nak.Command.Id)
                msg = new U2HNakMessage(buffer);
            else if (cmdId == Messages.ReadResponse.Command.Id)
                msg = new U2HReadResponseMessage(buffer);
            else if (cmdId == Messages.StartInstallation.Command.Id)
                msg = new U2HStartInstallationMessage(buffer);
            else if (cmdId == Messages.Reconnect.Command.Id)
                msg = new U2HReconnectMessage(buffer);
            else if (cmdId == Messages.AutoCalibDataReady.Command.Id)
                msg = new U2HAutoCalibDataReadyMessage(buffer);
            else if (cmdId == Messages.TreeCS.Command.Id)
                msg = new U2HTreeCSMessage(buffer);
            else if (cmdId == Messages.KeepAlive.Command.Id)
                msg = new U2HKeepAliveMessage(buffer);
#if V4_SESSION_STATISTICS // U2HSessionStatisticsMessage exists nowhere (see README)
            else if (cmdId == Messages.SessionStatistics.Command.Id)
                msg = new U2HSessionStatisticsMessage(buffer);
#endif
            else if (cmdId == Messages.SpeedProblem.Command.Id)
                msg = new U2HSpeedProblemMessage(buffer);
            else if (cmdId == Messages.CimiId.Command.Id)
                msg = new U2HCimiIdMessage(buffer);
            else if (cmdId == Messages.Reset.Command.Id)
            {
                // Reset and SSNBias share one command id across two layouts, so the buffer length
                // picks the class. A length matching neither leaves msg null and the method
                // returns null.
                if (buffer.Length == U2HResetMessage.COMMAND.BufferSize)
                    msg = new U2HResetMessage(buffer);
                else if (buffer.Length == U2HResetMessage2.COMMAND.BufferSize)
                    msg = new U2HResetMessage2(buffer);
            }
            else if (cmdId == Messages.SSNBias.Command.Id)
            {
                if (buffer.Length == U2HSSNBiasMessage.COMMAND.BufferSize)
                    msg = new U2HSSNBiasMessage(buffer);
                else if (buffer.Length == U2HSSNBiasMessage2.COMMAND.BufferSize)
                    msg = new U2HSSNBiasMessage2(buffer);
            }

            return msg;
        }

        /// <summary>
        /// Type ids, unlike command ids, tell the second layouts apart, so Reset2 and SSNBias2 can
        /// be asked for directly here. An unknown id returns null.
        /// </summary>
        public override IBaseMessage GetMessageByMsgTypeId(int iMsgTypeId)
        {

            if (iMsgTypeId == Messages.Ack.MessageTypeId) //ack
            {
                return new U2HAckMessage();
            }
            else if (iMsgTypeId == Messages.Nak.MessageTypeId) //nak
            {
                return new U2HNakMessage();
            }
            else if (iMsgTypeId == Messages.CalibAck.MessageTypeId) //CalibAck
            {
                return new U2HCalibAckMessage();
            }
            else if (iMsgTypeId == Messages.KeepAlive.MessageTypeId) //KeepAlive
            {
                return new U2HKeepAliveMessage();
            }
            else if (iMsgTypeId == Messages.ReadResponse.MessageTypeId) //ReadResponse
            {
                return new U2HReadResponseMessage();
            }
            else if (iMsgTypeId == Messages.Dallas.MessageTypeId) //Dallas
            {
                return new U2HDallasMessage();
            }
            else if (iMsgTypeId == Messages.Reconnect.MessageTypeId) //Reconnect
            {
                return new U2HReconnectMessage();
            }
            else if (iMsgTypeId == Messages.Reset.MessageTypeId) //Reset
            {
                return new U2HResetMessage();
            }
            else if (iMsgTypeId == Messages.Reset2.MessageTypeId) //Reset version 2
            {
                return new U2HResetMessage2();
            }
            else if (iMsgTypeId == Messages.Maneuver.MessageTypeId) //Maneuver
            {
                return new U2HManeuverMessage();
            }
            else if (iMsgTypeId == Messages.GPS.MessageTypeId) //GPS
            {
                return new U2HGPSMessage();
            }
            else if (iMsgTypeId == Messages.StartInstallation.MessageTypeId) //StartInstallation
            {
                return new U2HStartInstallationMessage();
            }
            else if (iMsgTypeId == Messages.EndInstallation.MessageTypeId) //EndInstallation
            {
                return new U2HEndInstallationMessage();
            }
            else if (iMsgTypeId == Messages.SSNBias.MessageTypeId) //SSNBias
            {
                return new U2HSSNBiasMessage();
            }
            else if (iMsgTypeId == Messages.SSNBias2.MessageTypeId) //SSNBias version 2
            {
                return new U2HSSNBiasMessage2();
            }
#if V4_SESSION_STATISTICS // U2HSessionStatisticsMessage exists nowhere (see README)
            else if (iMsgTypeId == Messages.SessionStatistics.MessageTypeId) //SessionStatistics
            {
                return new U2HSessionStatisticsMessage();
            }
#endif
            else if (iMsgTypeId == Messages.ModemSWReset.MessageTypeId) //Modem SW reset
            {
                return new U2HModemSWResetMessage();
            }
            else if (iMsgTypeId == Messages.ModemHWReset.MessageTypeId) //Modem HW reset
            {
                return new U2HModemHWResetMessage();
            }
            else if (iMsgTypeId == Messages.TreeCS.MessageTypeId) //SSN TreeCS
            {
                return new U2HTreeCSMessage();
            }
            else if (iMsgTypeId == Messages.AutoCalibDataReady.MessageTypeId) //AutoCalibDataReady
            {
                return new U2HAutoCalibDataReadyMessage();
            }
            else if (iMsgTypeId == Messages.CimiId.MessageTypeId) //CimiId
            {
                return new U2HCimiIdMessage();
            }
            else if (iMsgTypeId == Messages.SpeedProblem.MessageTypeId) //Speed Problem
            {
                return new U2HSpeedProblemMessage();
            }

            return null;
        }

        #endregion
    }
}
