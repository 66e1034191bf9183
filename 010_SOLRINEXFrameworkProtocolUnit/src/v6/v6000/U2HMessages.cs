/*
 * Turns unit-to-host traffic for this protocol level into concrete message objects in three ways:
 * decoding a received byte buffer, building a message from a command name with a unit id and
 * positional arguments, or creating an empty instance from a numeric message-type id. The
 * constructor fills the base class's command registry, and the buffer path checks that registry
 * before it dispatches. The type-id path does not check it. Read-response, reset, reconnect and
 * IMEI-registration messages use the v5 types imported through the aliases. The later version
 * classes inherit all three methods unchanged and only extend the registry.
 */
using System;
using SOLRINEX.Framework.Protocol.Unit.Interface.Exceptions;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.v6.Messages;
using SOLRINEX.Framework.Protocol.Unit.v6.Commands;
using SOLRINEX.Framework.Protocol.Unit.v6.Messages.U2H;
using U2HReadResponseMessage = SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H.U2HReadResponseMessage;
using U2HResetMessage = SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H.U2HResetMessage;
using U2HReconnectMessage = SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H.U2HReconnectMessage;
using U2HRegisterUnitIMEIMessage = SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H.U2HRegisterUnitIMEIMessage;

namespace SOLRINEX.Framework.Protocol.Unit.v6.v6000
{
    /// <summary>
    /// Serves as the root of the v7002…v7009 chain; each subclass constructor runs this one first,
    /// so the registrations below hold in every later version.
    /// </summary>
    internal class U2HMessages : BaseU2HMessages
    {
        #region Ctor
        /// <summary>
        /// Registers the commands that GetMessageByBuffer will accept. A command left out here, and
        /// not registered elsewhere, fails that method's support check even though a dispatch
        /// branch exists for it below. The v7003 subclass adds TamperingUnit in exactly this way.
        /// </summary>
        internal U2HMessages()
        {
            AddCommand(Protocol.Unit.v6.Messages.U2HMessages.Messages.Ack);
            AddCommand(Protocol.Unit.v6.Messages.U2HMessages.Messages.Nak);
            AddCommand(Protocol.Unit.v6.Messages.U2HMessages.Messages.CalibAck);
            AddCommand(Protocol.Unit.v6.Messages.U2HMessages.Messages.ReadResponse);
            AddCommand(Protocol.Unit.v6.Messages.U2HMessages.Messages.GraphData);
            AddCommand(Protocol.Unit.v6.Messages.U2HMessages.Messages.Reconnect);
            AddCommand(Protocol.Unit.v6.Messages.U2HMessages.Messages.Reset);
            AddCommand(Protocol.Unit.v6.Messages.U2HMessages.Messages.Maneuver);
            AddCommand(Protocol.Unit.v6.Messages.U2HMessages.Messages.StartInstallation);
            AddCommand(Protocol.Unit.v6.Messages.U2HMessages.Messages.EndInstallation);
            AddCommand(Protocol.Unit.v6.Messages.U2HMessages.Messages.SSNBias);
            AddCommand(Protocol.Unit.v6.Messages.U2HMessages.Messages.CalibPoints);
            AddCommand(Protocol.Unit.v6.Messages.U2HMessages.Messages.SessionStatistics);
            AddCommand(Protocol.Unit.v6.Messages.U2HMessages.Messages.MatrixPoints);
            AddCommand(Protocol.Unit.v6.Messages.U2HMessages.Messages.WriteAck);
            AddCommand(Protocol.Unit.v6.Messages.U2HMessages.Messages.TreeNode);
            AddCommand(Protocol.Unit.v6.Messages.U2HMessages.Messages.RegisterUnitIMEI);
            // Ignition, FirmwareParams and DriverKey get entries of their own here. In the buffer
            // path, however, they are reached through the GenericCommand id and a structure-type
            // switch rather than through ids of their own.
            AddCommand(Protocol.Unit.v6.Messages.U2HMessages.Messages.Ignition);
            AddCommand(Protocol.Unit.v6.Messages.U2HMessages.Messages.FirmwareParams);
            AddCommand(Protocol.Unit.v6.Messages.U2HMessages.Messages.DriverKey);
            AddCommand(Protocol.Unit.v6.Messages.U2HMessages.Messages.RFID);
            AddCommand(Protocol.Unit.v6.Messages.U2HMessages.Messages.BinaryGPS);
            AddCommand(Protocol.Unit.v6.Messages.U2HMessages.Messages.LogDebug);
            // ConfigurationChanged ends the list. TamperingUnit, PostedSpeed and GenericCommand
            // have branches in the factory methods but are not added by this constructor.
            AddCommand(Protocol.Unit.v6.Messages.U2HMessages.Messages.ConfigurationChanged);
        }
        #endregion //Ctor

        #region Public
        /// <summary>
        /// Decodes a raw frame in three steps: read the command id, reject ids missing from the
        /// registry, then walk an equality chain to pick the class whose constructor parses the
        /// same buffer. For example, a frame carrying Nak's id passes the check because Nak is
        /// added in the constructor, and the result is a U2HNakMessage built from that buffer.
        /// </summary>
        public override IBaseMessage GetMessageByBuffer(byte[] buffer)
        {
            // The base class's ExtractCommandId decides where the id sits in the frame. The
            // unmodified buffer is then passed whole to the chosen message constructor.
            byte bCommandId = ExtractCommandId(buffer);
            // Guards the chain with the registry built in the constructor. An id that fails here
            // never reaches the branches below, so adding a branch without a matching AddCommand
            // leaves that message undecodable. The exception carries the buffer for diagnosis.
            if (!IsCommandSupported(bCommandId))
                throw new UnsupportedCommandException(bCommandId, null, buffer);
            // The ReadResponse, Reset, Reconnect and RegisterUnitIMEI branches construct the v5
            // classes selected by the using aliases. Their frame layout is therefore whatever
            // those v5 classes parse.
            if (bCommandId == Protocol.Unit.v6.Messages.U2HMessages.Messages.Ack.Command.Id)
                return new U2HAckMessage(buffer);
            else if (bCommandId == Protocol.Unit.v6.Messages.U2HMessages.Messages.CalibAck.Command.Id)
                return new U2HCalibAckMessage(buffer);
            else if (bCommandId == Protocol.Unit.v6.Messages.U2HMessages.Messages.CalibPoints.Command.Id)
                return new U2HCalibPointsMessage(buffer);
            else if (bCommandId == Protocol.Unit.v6.Messages.U2HMessages.Messages.EndInstallation.Command.Id)
                return new U2HEndInstallationMessage(buffer);
            else if (bCommandId == Protocol.Unit.v6.Messages.U2HMessages.Messages.GraphData.Command.Id)
                return new U2HGraphDataMessage(buffer);
            else if (bCommandId == Protocol.Unit.v6.Messages.U2HMessages.Messages.Maneuver.Command.Id)
                return new U2HManeuverMessage(buffer);
            else if (bCommandId == Protocol.Unit.v6.Messages.U2HMessages.Messages.MatrixPoints.Command.Id)
                return new U2HMatrixPointsMessage(buffer);
            else if (bCommandId == Protocol.Unit.v6.Messages.U2HMessages.Messages.Nak.Command.Id)
                return new U2HNakMessage(buffer);
            else if (bCommandId == Protocol.Unit.v6.Messages.U2HMessages.Messages.ReadResponse.Command.Id)
                return new U2HReadResponseMessage(buffer);
            else if (bCommandId == Protocol.Unit.v6.Messages.U2HMessages.Messages.Reset.Command.Id)
                return new U2HResetMessage(buffer);
            else if (bCommandId == Protocol.Unit.v6.Messages.U2HMessages.Messages.SessionStatistics.Command.Id)
                return new U2HSessionStatisticsMessage(buffer);
            else if (bCommandId == Protocol.Unit.v6.Messages.U2HMessages.Messages.StartInstallation.Command.Id)
                return new U2HStartInstallationMessage(buffer);
            else if (bCommandId == Protocol.Unit.v6.Messages.U2HMessages.Messages.Reconnect.Command.Id)
                return new U2HReconnectMessage(buffer);
            else if (bCommandId == Protocol.Unit.v6.Messages.U2HMessages.Messages.WriteAck.Command.Id)
                return new U2HWriteAckMessage(buffer);
            else if (bCommandId == Protocol.Unit.v6.Messages.U2HMessages.Messages.ConfigurationChanged.Command.Id)
                return new U2HConfigurationChangedMessage(buffer);
            else if (bCommandId == Protocol.Unit.v6.Messages.U2HMessages.Messages.TreeNode.Command.Id)
                return new U2HTreeNodeMessage(buffer);
            else if (bCommandId == Protocol.Unit.v6.Messages.U2HMessages.Messages.SSNBias.Command.Id)
                return new U2HSSNBiasMessage(buffer);
            else if (bCommandId == Protocol.Unit.v6.Messages.U2HMessages.Messages.RegisterUnitIMEI.Command.Id)
                return new U2HRegisterUnitIMEIMessage(buffer);
            else if (bCommandId == Protocol.Unit.v6.Messages.U2HMessages.Messages.GenericCommand.Command.Id)
            {
                // Frames under the generic command id are told apart by a structure-type field,
                // which U2HGenericCommandMessage.GetStructureType reads from the buffer.
                switch (U2HGenericCommandMessage.GetStructureType(buffer))
                {
                    case U2HGenericCommandStructureType.DriverKey:
                        return new U2HDriverKeyMessage(buffer);
                    case U2HGenericCommandStructureType.FirmwareParams:
                        return new U2HFirmwareParamsMessage(buffer);
                    case U2HGenericCommandStructureType.Ignition:
                        return new U2HIgnitionMessage(buffer);
                    // An unrecognised structure type breaks out of both the switch and the if
                    // chain without returning. Control then reaches the final throw instead of
                    // producing null.
                    default:
                        break;
                }
            }
            else if (bCommandId == Protocol.Unit.v6.Messages.U2HMessages.Messages.BinaryGPS.Command.Id)
                return new U2HBinaryGPSMessage(buffer);
            else if (bCommandId == Protocol.Unit.v6.Messages.U2HMessages.Messages.LogDebug.Command.Id)
                return new U2HLogDebugMessage(buffer);
            else if (bCommandId == Protocol.Unit.v6.Messages.U2HMessages.Messages.TamperingUnit.Command.Id)
                return new U2HTamperingUnitMessage(buffer);
            else if (bCommandId == Protocol.Unit.v6.Messages.U2HMessages.Messages.PostedSpeed.Command.Id)
                return new U2HPostedSpeedEventMessage(buffer);
            // Reached for an id that passed the registry check but has no branch, or for a generic
            // frame whose structure type is unmatched.
            throw new UnsupportedCommandException(bCommandId, null, buffer);
        }

        /// <summary>
        /// Builds a message from a command name. The base class resolves the name to an id, and
        /// msgParams are unpacked by position into the chosen constructor. The count and order of
        /// arguments must match that constructor exactly; too few arguments raise
        /// IndexOutOfRangeException, including when no params are passed and the array is empty.
        /// </summary>
        public override IBaseMessage GetMessageByCommandName(string sCommandName, UInt32 uiUnitId, params object[] msgParams)
        {
            // For the generic command id the id alone cannot choose the class, so the original
            // name is compared again inside that branch.
            byte bCommandId = GetCommandId(sCommandName, uiUnitId);
            // Casts such as (byte)msgParams[0] unbox, so each boxed value must be exactly the
            // expected type. Passing the int literal 1 where a byte is expected throws
            // InvalidCastException rather than converting. The BinaryGPS branch differs: it uses
            // Convert.ToUInt16, ToInt32 and ToInt16, so it accepts any convertible value and
            // throws OverflowException when one doesn't fit, such as 70000 for a UInt16 field.
            if (bCommandId == Protocol.Unit.v6.Messages.U2HMessages.Messages.Ack.Command.Id)
                return new U2HAckMessage(uiUnitId, (byte)msgParams[0], (DateTime)msgParams[1]);
            else if (bCommandId == Protocol.Unit.v6.Messages.U2HMessages.Messages.CalibAck.Command.Id)
                return new U2HCalibAckMessage(uiUnitId, (UInt16)msgParams[0], (UInt16)msgParams[1], (UInt16)msgParams[2], (DateTime)msgParams[3]);
            else if (bCommandId == Protocol.Unit.v6.Messages.U2HMessages.Messages.CalibPoints.Command.Id)
                return new U2HCalibPointsMessage(uiUnitId, (Int16)msgParams[0], (Int16[][])msgParams[1], (DateTime)msgParams[2]);
            else if (bCommandId == Protocol.Unit.v6.Messages.U2HMessages.Messages.EndInstallation.Command.Id)
                return new U2HEndInstallationMessage(uiUnitId, (byte)msgParams[0]);
            else if (bCommandId == Protocol.Unit.v6.Messages.U2HMessages.Messages.GraphData.Command.Id)
                return new U2HGraphDataMessage(uiUnitId, (Int16)msgParams[0], (Int16)msgParams[1], (Int16)msgParams[2], (Int16)msgParams[3], (Int16)msgParams[4]);
            else if (bCommandId == Protocol.Unit.v6.Messages.U2HMessages.Messages.Maneuver.Command.Id)
                return new U2HManeuverMessage(uiUnitId, (UInt16)msgParams[0], (byte)msgParams[1], (UInt16)msgParams[2], (byte)msgParams[3], (Int16)msgParams[4], (Int16)msgParams[5],
                                              (Int16)msgParams[6], (Int16)msgParams[7], (Int16)msgParams[8], (Int16)msgParams[9], (DateTime)msgParams[10]);
            else if (bCommandId == Protocol.Unit.v6.Messages.U2HMessages.Messages.MatrixPoints.Command.Id)
                return new U2HMatrixPointsMessage(uiUnitId, (UInt16)msgParams[0], (byte)msgParams[1], (Int16)msgParams[2], (Int16)msgParams[3], (Int16)msgParams[4], (Int16)msgParams[5],
                                                  (Int16)msgParams[6], (Int16)msgParams[7], (Int16)msgParams[8], (Int16)msgParams[9], (Int16)msgParams[10], (DateTime)msgParams[11]);
            else if (bCommandId == Protocol.Unit.v6.Messages.U2HMessages.Messages.Nak.Command.Id)
                return new U2HNakMessage(uiUnitId, (byte)msgParams[0], (byte)msgParams[1], (DateTime)msgParams[2]);
            else if (bCommandId == Protocol.Unit.v6.Messages.U2HMessages.Messages.ReadResponse.Command.Id)
                return new U2HReadResponseMessage(uiUnitId, (int)msgParams[0], (byte[])msgParams[1], (DateTime)msgParams[2]);
            else if (bCommandId == Protocol.Unit.v6.Messages.U2HMessages.Messages.Reset.Command.Id)
                return new U2HResetMessage(uiUnitId, (byte)msgParams[0], (DateTime)msgParams[1]);
            else if (bCommandId == Protocol.Unit.v6.Messages.U2HMessages.Messages.SessionStatistics.Command.Id)
                return new U2HSessionStatisticsMessage(uiUnitId, (UInt16)msgParams[0], (UInt16)msgParams[1], (Int16)msgParams[2], (UInt16)msgParams[3], (UInt16)msgParams[4], (UInt32)msgParams[5],
                                                       (UInt16)msgParams[6], (UInt16)msgParams[7], (UInt16)msgParams[8], (DateTime)msgParams[9]);
            else if (bCommandId == Protocol.Unit.v6.Messages.U2HMessages.Messages.SSNBias.Command.Id)
                return new U2HSSNBiasMessage(uiUnitId, (Int16)msgParams[0], (Int16)msgParams[1], (Int16)msgParams[2], (Int16)msgParams[3], (DateTime)msgParams[4]);
            else if (bCommandId == Protocol.Unit.v6.Messages.U2HMessages.Messages.StartInstallation.Command.Id)
                return new U2HStartInstallationMessage(uiUnitId, (byte)msgParams[0]);
            else if (bCommandId == Protocol.Unit.v6.Messages.U2HMessages.Messages.WriteAck.Command.Id)
                return new U2HWriteAckMessage(uiUnitId, (byte)msgParams[0], (UInt32)msgParams[1], (Int16)msgParams[2], (byte)msgParams[3], (DateTime)msgParams[4]);
            else if (bCommandId == Protocol.Unit.v6.Messages.U2HMessages.Messages.ConfigurationChanged.Command.Id)
                return new U2HConfigurationChangedMessage(uiUnitId, (int)msgParams[0], (byte[])msgParams[1], (DateTime)msgParams[2]);
            else if (bCommandId == Protocol.Unit.v6.Messages.U2HMessages.Messages.Reconnect.Command.Id)
                return new U2HReconnectMessage(uiUnitId, (DateTime)msgParams[0]);
            else if (bCommandId == Protocol.Unit.v6.Messages.U2HMessages.Messages.TreeNode.Command.Id)
                return new U2HTreeNodeMessage(uiUnitId, (short)msgParams[0], (byte)msgParams[1], (byte)msgParams[2]);
            else if (bCommandId == Protocol.Unit.v6.Messages.U2HMessages.Messages.RegisterUnitIMEI.Command.Id)
                return new U2HRegisterUnitIMEIMessage(uiUnitId, (int)msgParams[0], (byte[])msgParams[1], (string)msgParams[2], (string)msgParams[3], (DateTime)msgParams[4]);
            else if (bCommandId == Protocol.Unit.v6.Messages.U2HMessages.Messages.GenericCommand.Command.Id)
            {
                // Chooses by exact, case-sensitive string equality against each message's
                // registered name. A name that matches none of the three falls out of the block to
                // the final throw.
                if (Protocol.Unit.v6.Messages.U2HMessages.Messages.Ignition.Command.Name.Equals(sCommandName))
                    return new U2HIgnitionMessage(uiUnitId, (byte)msgParams[0], (byte)msgParams[1], (UInt16)msgParams[2], (DateTime)msgParams[3], (byte)msgParams[4], (int)msgParams[5], (DateTime)msgParams[6]);
                else if (Protocol.Unit.v6.Messages.U2HMessages.Messages.FirmwareParams.Command.Name.Equals(sCommandName))
                    return new U2HFirmwareParamsMessage(uiUnitId, (byte)msgParams[0], (byte)msgParams[1], (UInt16)msgParams[2], (DateTime)msgParams[3], (Int16)msgParams[4]);
                else if (Protocol.Unit.v6.Messages.U2HMessages.Messages.DriverKey.Command.Name.Equals(sCommandName))
                    return new U2HDriverKeyMessage(uiUnitId, (byte)msgParams[0], (byte)msgParams[1], (UInt16)msgParams[2], (DateTime)msgParams[3], (byte)msgParams[4], (byte)msgParams[5], (byte[])msgParams[6]);
            }
            else if (bCommandId == Protocol.Unit.v6.Messages.U2HMessages.Messages.BinaryGPS.Command.Id)
                return new U2HBinaryGPSMessage(uiUnitId, Convert.ToUInt16(msgParams[0]), Convert.ToInt32(msgParams[1]), Convert.ToInt32(msgParams[2]), Convert.ToUInt16(msgParams[3]),
                                               Convert.ToInt16(msgParams[4]), Convert.ToDateTime(msgParams[5]));
            else if (bCommandId == Protocol.Unit.v6.Messages.U2HMessages.Messages.LogDebug.Command.Id)
                return new U2HLogDebugMessage(uiUnitId, (string)msgParams[0], (DateTime)msgParams[1]);
            else if (bCommandId == Protocol.Unit.v6.Messages.U2HMessages.Messages.TamperingUnit.Command.Id)
                return new U2HTamperingUnitMessage(uiUnitId, (byte)msgParams[0], (DateTime)msgParams[1]);
            else if (bCommandId == Protocol.Unit.v6.Messages.U2HMessages.Messages.PostedSpeed.Command.Id)
                return new U2HPostedSpeedEventMessage(uiUnitId, (UInt16)msgParams[0], (byte)msgParams[1], (byte)msgParams[2], (ILocation)msgParams[3], (ILocation)msgParams[4], (ILocation)msgParams[5]);
            // Unlike in the buffer path, no buffer is attached to this exception. It is reached
            // for ids with no branch and for unmatched generic names.
            throw new UnsupportedCommandException(bCommandId, null);
        }

        /// <summary>
        /// Creates a parameterless instance for a message-type id. The id is compared against each
        /// entry's MessageTypeId, a different property from the Command.Id used by the other two
        /// methods. No registry check is made, so TamperingUnit and PostedSpeed instances are
        /// returned even from this class.
        /// </summary>
        public override IBaseMessage GetMessageByMsgTypeId(int iMsgTypeId)
        {
            // Here Ignition, FirmwareParams and DriverKey each match on their own MessageTypeId,
            // whereas the buffer path routes them through the shared generic branch.
            if (iMsgTypeId == Protocol.Unit.v6.Messages.U2HMessages.Messages.Ack.MessageTypeId)
                return new U2HAckMessage();
            else if (iMsgTypeId == Protocol.Unit.v6.Messages.U2HMessages.Messages.Nak.MessageTypeId)
                return new U2HNakMessage();
            else if (iMsgTypeId == Protocol.Unit.v6.Messages.U2HMessages.Messages.CalibAck.MessageTypeId)
                return new U2HCalibAckMessage();
            else if (iMsgTypeId == Protocol.Unit.v6.Messages.U2HMessages.Messages.ReadResponse.MessageTypeId)
                return new U2HReadResponseMessage();
            else if (iMsgTypeId == Protocol.Unit.v6.Messages.U2HMessages.Messages.GraphData.MessageTypeId)
                return new U2HGraphDataMessage();
            else if (iMsgTypeId == Protocol.Unit.v6.Messages.U2HMessages.Messages.Reconnect.MessageTypeId)
                return new U2HReconnectMessage();
            else if (iMsgTypeId == Protocol.Unit.v6.Messages.U2HMessages.Messages.Reset.MessageTypeId)
                return new U2HResetMessage();
            else if (iMsgTypeId == Protocol.Unit.v6.Messages.U2HMessages.Messages.Maneuver.MessageTypeId)
                return new U2HManeuverMessage();
            else if (iMsgTypeId == Protocol.Unit.v6.Messages.U2HMessages.Messages.StartInstallation.MessageTypeId)
                return new U2HStartInstallationMessage();
            else if (iMsgTypeId == Protocol.Unit.v6.Messages.U2HMessages.Messages.EndInstallation.MessageTypeId)
                return new U2HEndInstallationMessage();
            else if (iMsgTypeId == Protocol.Unit.v6.Messages.U2HMessages.Messages.SSNBias.MessageTypeId)
                return new U2HSSNBiasMessage();
            else if (iMsgTypeId == Protocol.Unit.v6.Messages.U2HMessages.Messages.CalibPoints.MessageTypeId)
                return new U2HCalibPointsMessage();
            else if (iMsgTypeId == Protocol.Unit.v6.Messages.U2HMessages.Messages.SessionStatistics.MessageTypeId)
                return new U2HSessionStatisticsMessage();
            else if (iMsgTypeId == Protocol.Unit.v6.Messages.U2HMessages.Messages.MatrixPoints.MessageTypeId)
                return new U2HMatrixPointsMessage();
            else if (iMsgTypeId == Protocol.Unit.v6.Messages.U2HMessages.Messages.WriteAck.MessageTypeId)
                return new U2HWriteAckMessage();
            else if (iMsgTypeId == Protocol.Unit.v6.Messages.U2HMessages.Messages.ConfigurationChanged.MessageTypeId)
                return new U2HConfigurationChangedMessage();
            else if (iMsgTypeId == Protocol.Unit.v6.Messages.U2HMessages.Messages.TreeNode.MessageTypeId)
                return new U2HTreeNodeMessage();
            else if (iMsgTypeId == Protocol.Unit.v6.Messages.U2HMessages.Messages.RegisterUnitIMEI.MessageTypeId)
                return new U2HRegisterUnitIMEIMessage();
            else if (iMsgTypeId == Protocol.Unit.v6.Messages.U2HMessages.Messages.FirmwareParams.MessageTypeId)
                return new U2HFirmwareParamsMessage();
            else if (iMsgTypeId == Protocol.Unit.v6.Messages.U2HMessages.Messages.Ignition.MessageTypeId)
                return new U2HIgnitionMessage();
            else if (iMsgTypeId == Protocol.Unit.v6.Messages.U2HMessages.Messages.DriverKey.MessageTypeId)
                return new U2HDriverKeyMessage();
            else if (iMsgTypeId == Protocol.Unit.v6.Messages.U2HMessages.Messages.BinaryGPS.MessageTypeId)
                return new U2HBinaryGPSMessage();
            else if (iMsgTypeId == Protocol.Unit.v6.Messages.U2HMessages.Messages.LogDebug.MessageTypeId)
                return new U2HLogDebugMessage();
            else if (iMsgTypeId == Protocol.Unit.v6.Messages.U2HMessages.Messages.TamperingUnit.MessageTypeId)
                return new U2HTamperingUnitMessage();
            else if (iMsgTypeId == Protocol.Unit.v6.Messages.U2HMessages.Messages.PostedSpeed.MessageTypeId)
                return new U2HPostedSpeedEventMessage();
            // Unknown type ids yield null rather than an exception, so callers must check the
            // result before using it.
            return null;
        }
        #endregion //Public
    }
}
