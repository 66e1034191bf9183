/*
 * Builds message objects for unit-to-host traffic in the v5700 namespace, in three ways: from a
 * raw byte buffer, from a command name plus positional parameters, or as an empty instance picked
 * by message type id. The constructor first registers every known descriptor from
 * Messages.U2HMessages.Messages with the base class. Each factory method then walks a chain of id
 * comparisons against those same static descriptors and calls the matching message type's
 * constructor. The buffer path refines a few ids by buffer length or by an embedded structure
 * type. Every path returns null when no branch matches, and the buffer path throws first for ids
 * the base class reports as unsupported. The only state shared between calls is what the
 * constructor hands to the base class.
 */
using System;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v57.Commands;
using SOLRINEX.Framework.Protocol.Unit.v57.Messages;
using SOLRINEX.Framework.Protocol.Unit.v57.Messages.U2H;

namespace SOLRINEX.Framework.Protocol.Unit.v57.v5700
{
    /// <summary>
    /// The class is internal and its constructor is internal, so only code in the same assembly can
    /// create it. Apart from the registrations in the constructor, it holds no fields of its own.
    /// All its work is done by the overridden factory methods, each comparing an incoming id
    /// against the static descriptors in Messages.U2HMessages.Messages.
    /// </summary>
    class U2HMessages : BaseU2HMessages
    {
        /// <summary>
        /// Registers each U2H descriptor through the base class's AddCommand before any factory
        /// method runs. Adding a new message type means registering its descriptor here and also
        /// adding a branch to each factory method below that should produce it. Otherwise the id
        /// can be registered yet still decode to null.
        /// </summary>
        internal U2HMessages()
        {
            AddCommand(Messages.U2HMessages.Messages.Ack);
            AddCommand(Messages.U2HMessages.Messages.Nak);
            AddCommand(Messages.U2HMessages.Messages.CalibAck);
            AddCommand(Messages.U2HMessages.Messages.ReadResponse);
            AddCommand(Messages.U2HMessages.Messages.GraphData);
            AddCommand(Messages.U2HMessages.Messages.Dallas);
            AddCommand(Messages.U2HMessages.Messages.Reconnect);
            AddCommand(Messages.U2HMessages.Messages.Reset);
            AddCommand(Messages.U2HMessages.Messages.Maneuver);
            AddCommand(Messages.U2HMessages.Messages.StartInstallation);
            AddCommand(Messages.U2HMessages.Messages.EndInstallation);
            AddCommand(Messages.U2HMessages.Messages.SystemState);
            AddCommand(Messages.U2HMessages.Messages.SSNBias);
            AddCommand(Messages.U2HMessages.Messages.FactoryStatus);
            AddCommand(Messages.U2HMessages.Messages.CalibPoints);
            AddCommand(Messages.U2HMessages.Messages.GetRTC);
            AddCommand(Messages.U2HMessages.Messages.ReadyToFlash);
            AddCommand(Messages.U2HMessages.Messages.DisconnectPower);
            AddCommand(Messages.U2HMessages.Messages.ReconnectPower);
            AddCommand(Messages.U2HMessages.Messages.TamperingUnit);
            AddCommand(Messages.U2HMessages.Messages.PostProblem);
            AddCommand(Messages.U2HMessages.Messages.BatteryUnder25);
            AddCommand(Messages.U2HMessages.Messages.BatteryUnder4);
            AddCommand(Messages.U2HMessages.Messages.ChargerOverTemp);
            AddCommand(Messages.U2HMessages.Messages.ChargerTempOk);
            AddCommand(Messages.U2HMessages.Messages.ModemOverTemp);
            AddCommand(Messages.U2HMessages.Messages.ModemTempOk);
            AddCommand(Messages.U2HMessages.Messages.UnitOverTemp);
            AddCommand(Messages.U2HMessages.Messages.UnitTempOk);
            AddCommand(Messages.U2HMessages.Messages.SessionStatistics);
            AddCommand(Messages.U2HMessages.Messages.MatrixPoints);
            AddCommand(Messages.U2HMessages.Messages.WriteAck);
            AddCommand(Messages.U2HMessages.Messages.ConfigurationChanged);
            AddCommand(Messages.U2HMessages.Messages.TreeNode);
            AddCommand(Messages.U2HMessages.Messages.ButtonPressed);
            AddCommand(Messages.U2HMessages.Messages.Ignition);
            AddCommand(Messages.U2HMessages.Messages.FirmwareParams);
            AddCommand(Messages.U2HMessages.Messages.DriverKey);
            AddCommand(Messages.U2HMessages.Messages.RFID);
            AddCommand(Messages.U2HMessages.Messages.VoltageCalibDebug);
            AddCommand(Messages.U2HMessages.Messages.LogDebug);
            AddCommand(Messages.U2HMessages.Messages.UnitHealth);

            // The descriptors from here on are registered after the first block. Each of them also
            // has its own branch further down in GetMessageByBuffer and in GetMessageByMsgTypeId.
            AddCommand(Messages.U2HMessages.Messages.EndInstallationEx);
            AddCommand(Messages.U2HMessages.Messages.EcmData);
            AddCommand(Messages.U2HMessages.Messages.NoSeatbeltStart);
            AddCommand(Messages.U2HMessages.Messages.NoSeatbelt);
            AddCommand(Messages.U2HMessages.Messages.BackingStart);
            AddCommand(Messages.U2HMessages.Messages.Backing);
            AddCommand(Messages.U2HMessages.Messages.EcmIgnition);
            AddCommand(Messages.U2HMessages.Messages.TripStart);
            AddCommand(Messages.U2HMessages.Messages.TripEnd);
            AddCommand(Messages.U2HMessages.Messages.RfNodeHealth);
            AddCommand(Messages.U2HMessages.Messages.PostedSpeed);
            AddCommand(Messages.U2HMessages.Messages.RfNetDiagnostics);
            AddCommand(Messages.U2HMessages.Messages.MEHeadway);
            AddCommand(Messages.U2HMessages.Messages.MELaneDeparture);
            AddCommand(Messages.U2HMessages.Messages.MEForwardCollision);
            AddCommand(Messages.U2HMessages.Messages.METampering);
            AddCommand(Messages.U2HMessages.Messages.MEPedestrianCollision);
            AddCommand(Messages.U2HMessages.Messages.BinaryGPSAggr);
        }

        /// <summary>
        /// Decodes a received byte buffer into its concrete message type. It takes the command id
        /// from the buffer, rejects ids that are not supported, then checks the id against each
        /// descriptor in turn and passes the whole buffer to the matching type's buffer
        /// constructor. Parsing the fields is left to that constructor.
        /// </summary>
        public override IBaseMessage GetMessageByBuffer(byte[] buffer)
        {
            // ExtractCommandId is inherited, so how the id is read from the buffer, and how a
            // short or empty buffer is handled, is decided there rather than in this method.
            var bCommandId = ExtractCommandId(buffer);
            // This check runs before any branch. An id the base class reports as unsupported never
            // reaches a message constructor; the caller gets an exception instead of a null
            // result.
            if (!IsCommandSupported(bCommandId))
            {
                // The exception carries both the offending id and the full buffer, so a caller
                // that catches it can still log or inspect the bytes that failed to decode.
                throw new Interface.Exceptions.UnsupportedCommandException(bCommandId, buffer: buffer);
            }
            
            // Stays null unless a branch assigns it. A supported id that matches no branch, or
            // that matches a branch whose inner test fails, comes back to the caller as null
            // rather than as an exception.
            IBaseMessage returnedMessage = null;

            // The else-if chain is tested top to bottom and the first equal id wins. If two
            // descriptors ever carried the same command id, the earlier branch would take every
            // such buffer.
            if (bCommandId == Messages.U2HMessages.Messages.Ack.Command.Id)
            {
                returnedMessage = new U2HAckMessage(buffer);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.CalibAck.Command.Id)
            {
                returnedMessage = new U2HCalibAckMessage(buffer);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.CalibPoints.Command.Id)
            {
                returnedMessage = new U2HCalibPointsMessage(buffer);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.ChargerOverTemp.Command.Id)
            {
                returnedMessage = new U2HChargerOverTempMessage(buffer);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.ChargerTempOk.Command.Id)
            {
                returnedMessage = new U2HChargerTempOkMessage(buffer);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.Dallas.Command.Id)
            {
                returnedMessage = new U2HDallasMessage(buffer);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.EndInstallation.Command.Id)
            {
                returnedMessage = new U2HEndInstallationMessage(buffer);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.FactoryStatus.Command.Id)
            {
                returnedMessage = new U2HFactoryStatusMessage(buffer);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.GraphData.Command.Id)
            {
                returnedMessage = new U2HGraphDataMessage(buffer);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.Maneuver.Command.Id)
            {
                returnedMessage = new U2HManeuverMessage(buffer);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.MatrixPoints.Command.Id)
            {
                returnedMessage = new U2HMatrixPointsMessage(buffer);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.ModemOverTemp.Command.Id)
            {
                returnedMessage = new U2HModemOverTempMessage(buffer);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.ModemTempOk.Command.Id)
            {
                returnedMessage = new U2HModemTempOkMessage(buffer);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.Nak.Command.Id)
            {
                returnedMessage = new U2HNakMessage(buffer);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.PostProblem.Command.Id)
            {
                returnedMessage = new U2HPostProblemMessage(buffer);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.ReadResponse.Command.Id)
            {
                returnedMessage = new U2HReadResponseMessage(buffer);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.Reset.Command.Id)
            {
                returnedMessage = new U2HResetMessage(buffer);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.SessionStatistics.Command.Id)
            {
                returnedMessage = new U2HSessionStatisticsMessage(buffer);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.StartInstallation.Command.Id)
            {
                returnedMessage = new U2HStartInstallationMessage(buffer);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.SystemState.Command.Id)
            {
                returnedMessage = new U2HSystemStateMessage(buffer);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.TamperingUnit.Command.Id)
            {
                returnedMessage = new U2HTamperingUnitMessage(buffer);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.UnitOverTemp.Command.Id)
            {
                returnedMessage = new U2HUnitOverTempMessage(buffer);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.UnitTempOk.Command.Id)
            {
                returnedMessage = new U2HUnitTempOkMessage(buffer);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.Reconnect.Command.Id)
            {
                returnedMessage = new U2HReconnectMessage(buffer);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.GetRTC.Command.Id)
            {
                returnedMessage = new U2HGetRTCMessage(buffer);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.ReadyToFlash.Command.Id)
            {
                returnedMessage = new U2HReadyToFlashMessage(buffer);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.DisconnectPower.Command.Id)
            {
                returnedMessage = new U2HDisconnectPowerMessage(buffer);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.ReconnectPower.Command.Id)
            {
                returnedMessage = new U2HReconnectPowerMessage(buffer);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.BatteryUnder25.Command.Id)
            {
                returnedMessage = new U2HBatteryUnder25Message(buffer);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.BatteryUnder4.Command.Id)
            {
                returnedMessage = new U2HBatteryUnder4Message(buffer);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.WriteAck.Command.Id)
            {
                returnedMessage = new U2HWriteAckMessage(buffer);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.ConfigurationChanged.Command.Id)
            {
                returnedMessage = new U2HConfigurationChangedMessage(buffer);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.TreeNode.Command.Id)
            {
                returnedMessage = new U2HTreeNodeMessage(buffer);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.SSNBias.Command.Id)
            {
                // SSNBias buffers come in two sizes, and the buffer length decides which class
                // parses them. A length equal to SSNBias's BufferSize yields U2HSSNBiasMessage,
                // and one equal to SSNBias2's BufferSize yields U2HSSNBiasMessage2. A buffer of
                // any other length matches neither test, so the method returns null.
                if (buffer.Length == Messages.U2HMessages.Messages.SSNBias.Command.BufferSize)
                {
                    returnedMessage = new U2HSSNBiasMessage(buffer);
                }
                else if (buffer.Length == Messages.U2HMessages.Messages.SSNBias2.Command.BufferSize)
                {
                    // This is the second layout under the same command id. It is reached only when
                    // the length check above it did not match.
                    returnedMessage = new U2HSSNBiasMessage2(buffer); 
                }
            }
            else if (bCommandId == Messages.U2HMessages.Messages.ButtonPressed.Command.Id)
            {
                returnedMessage = new U2HButtonPressedMessage(buffer);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.GenericCommand.Command.Id)
            {
                // Based on Structure Type, return the appropriate message
                U2HGenericCommandStructureType oStructureType = U2HGenericCommandMessage.GetStructureType(buffer);
                // GenericCommand buffers hold several message kinds under one command id, and the
                // structure type that U2HGenericCommandMessage.GetStructureType reads from the
                // buffer picks the class. Only DriverKey, FirmwareParams, Ignition and RFID are
                // handled here. Any other structure type leaves returnedMessage null, and the
                // method returns null.
                switch (oStructureType)
                {
                    case U2HGenericCommandStructureType.DriverKey:
                        {
                            returnedMessage = new U2HDriverKeyMessage(buffer);
                            break;
                        }
                    case U2HGenericCommandStructureType.FirmwareParams:
                        {
                            returnedMessage = new U2HFirmwareParamsMessage(buffer);
                            break;
                        }
                    case U2HGenericCommandStructureType.Ignition:
                        {
                            returnedMessage = new U2HIgnitionMessage(buffer);
                            break;
                        }
                    case U2HGenericCommandStructureType.RFID:
                        {
                            returnedMessage = new U2HRFIDMessage(buffer);
                            break;
                        }
                }
            }
            else if (bCommandId == Messages.U2HMessages.Messages.VoltageCalibDebug.Command.Id && buffer.Length == Messages.U2HMessages.Messages.VoltageCalibDebug.Command.BufferSize)
            {
                // Reached only when both the command id and the buffer length match
                // VoltageCalibDebug's descriptor. A buffer with that id but a different length
                // falls through to the later branches. This branch returns directly, which ends
                // the method the same way as assigning and reaching the final return.
                return new U2HVoltageCalibDebugMessage(buffer);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.LogDebug.Command.Id)
            {
                returnedMessage =  new U2HLogDebugMessage(buffer);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.UnitHealth.Command.Id)
            {
                returnedMessage = new U2HUnitHealthMessage(buffer);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.EndInstallationEx.Command.Id)
            {
                returnedMessage = new U2HEndInstallationExMessage(buffer);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.EcmData.Command.Id)
            {
                returnedMessage = new U2HECMDataMessage(buffer);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.NoSeatbeltStart.Command.Id)
            {
                returnedMessage = new U2HNoSeatbeltStartMessage(buffer);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.NoSeatbelt.Command.Id)
            {
                returnedMessage = new U2HNoSeatbeltMessage(buffer);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.BackingStart.Command.Id)
            {
                returnedMessage = new U2HBackingStartMessage(buffer);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.Backing.Command.Id)
            {
                returnedMessage = new U2HBackingMessage(buffer);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.EcmIgnition.Command.Id)
            {
                returnedMessage = new U2HECMIgnitionMessage(buffer);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.TripStart.Command.Id)
            {
                returnedMessage = new U2HTripStartMessage(buffer);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.TripEnd.Command.Id)
            {
                returnedMessage = new U2HTripEndMessage(buffer);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.RfNodeHealth.Command.Id)
            {
                returnedMessage = new U2HRFNodeHealthMessage(buffer);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.PostedSpeed.Command.Id)
            {
                returnedMessage = new U2HPostedSpeedEventMessage(buffer);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.RfNetDiagnostics.Command.Id)
            {
                returnedMessage = new U2HRFNetDiagnosticsMessage(buffer);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.MEHeadway.Command.Id)
            {
                returnedMessage = new U2HMEHeadwayMessage(buffer);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.MELaneDeparture.Command.Id)
            {
                returnedMessage = new U2HMELaneDepartureMessage(buffer);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.MEForwardCollision.Command.Id)
            {
                returnedMessage = new U2HMEForwardCollisionMessage(buffer);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.METampering.Command.Id)
            {
                returnedMessage = new U2HMETamperingMessage(buffer);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.MEPedestrianCollision.Command.Id)
            {
                returnedMessage = new U2HMEPedestrianCollisionMessage(buffer);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.BinaryGPSAggr.Command.Id)
            {
                returnedMessage = new U2HBinaryGPSAggrMessage(buffer);
            }
            
            // This is the single exit for every branch except VoltageCalibDebug's. The value is
            // null when no branch assigned a message.
            return returnedMessage;
        }

        /// <summary>
        /// VoltageCalibDebug shares SSNBias's command id and size, so only its type id tells it apart.
        /// </summary>
        public override IBaseMessage GetMessageByBuffer(int iMsgTypeId, byte[] buffer)
        {
            // The type id is checked before delegating, so VoltageCalibDebug is built from the
            // buffer whatever command id or length the buffer holds. The buffer-only overload
            // above can only pick it through its combined id-and-length test.
            if (iMsgTypeId == Messages.U2HMessages.Messages.VoltageCalibDebug.MessageTypeId)
                return new U2HVoltageCalibDebugMessage(buffer);
            // Every other type id is decoded by the inherited implementation. Only the
            // VoltageCalibDebug type id is handled in this override.
            return base.GetMessageByBuffer(iMsgTypeId, buffer);
        }

        /// <summary>
        /// Builds a message from a command name, a unit id and positional values instead of bytes.
        /// The name is turned into a command id, and the values in msgParams are cast by index into
        /// the arguments of the matching class's constructor. The number, order and exact boxed
        /// types of msgParams must match what each branch expects for that command.
        /// </summary>
        public override IBaseMessage GetMessageByCommandName(string sCommandName, uint uiUnitId, params object[] msgParams)
        {
            // GetCommandId is inherited. The resulting id alone cannot separate every message,
            // because several names are checked again further down: the GenericCommand branch and
            // the SSNBias branch both compare sCommandName against descriptor names. So
            // sCommandName is still needed after this line.
            var bCommandId = GetCommandId(sCommandName, uiUnitId);

            // Remains null when no branch matches the id, or when a GenericCommand name matches
            // none of its four sub-names. Null is then what the method returns.
            IBaseMessage returnedMessage = null;

            // Each cast from object here is an unboxing, which needs the exact boxed type. For
            // Ack, passing new object[] { (byte)3, DateTime.Now } works. Passing the bare literal
            // 3 boxes an int, so the (byte) cast throws InvalidCastException. Too few values
            // throws IndexOutOfRangeException.
            if (bCommandId == Messages.U2HMessages.Messages.Ack.Command.Id)
            {
                // A null at msgParams[1] would make the (DateTime) unboxing throw
                // NullReferenceException, because DateTime is a value type. Reference-typed values
                // such as byte[], string or ILocation elsewhere in this method pass a null through
                // to the constructor unchanged.
                returnedMessage = new U2HAckMessage(uiUnitId, (byte)msgParams[0], (DateTime)msgParams[1]);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.CalibAck.Command.Id)
            {
                returnedMessage = new U2HCalibAckMessage(uiUnitId, (ushort)msgParams[0], (ushort)msgParams[1], (ushort)msgParams[2], (DateTime)msgParams[3]);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.CalibPoints.Command.Id)
            {
                // CalibPoints takes its second value as a jagged short[][] array, not a
                // two-dimensional short[,]. An array of the other shape fails the cast.
                returnedMessage = new U2HCalibPointsMessage(uiUnitId, (short)msgParams[0], (short[][])msgParams[1], (DateTime)msgParams[2]);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.ChargerOverTemp.Command.Id)
            {
                returnedMessage = new U2HChargerOverTempMessage(uiUnitId, (byte)msgParams[0], (DateTime)msgParams[1]);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.ChargerTempOk.Command.Id)
            {
                returnedMessage = new U2HChargerTempOkMessage(uiUnitId, (byte)msgParams[0], (DateTime)msgParams[1]);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.Dallas.Command.Id)
            {
                // The Dallas payload is passed as a byte[] reference. What the constructor does
                // with that array is up to U2HDallasMessage.
                returnedMessage = new U2HDallasMessage(uiUnitId, (byte[])msgParams[0], (DateTime)msgParams[1]);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.EndInstallation.Command.Id)
            {
                returnedMessage = new U2HEndInstallationMessage(uiUnitId, (byte)msgParams[0]);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.FactoryStatus.Command.Id)
            {
                returnedMessage = new U2HFactoryStatusMessage(uiUnitId, (short)msgParams[0]);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.GraphData.Command.Id)
            {
                returnedMessage = new U2HGraphDataMessage(uiUnitId, (short)msgParams[0], (short)msgParams[1], (short)msgParams[2], (short)msgParams[3], (short)msgParams[4]);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.Maneuver.Command.Id)
            {
                // Maneuver expects exactly 11 values in this order: ushort, byte, ushort, byte,
                // six shorts at indices 4 to 9, then a DateTime at index 10. A list with only ten
                // values throws IndexOutOfRangeException when index 10 is read.
                returnedMessage = new U2HManeuverMessage(uiUnitId, (ushort)msgParams[0], (byte)msgParams[1], (ushort)msgParams[2], (byte)msgParams[3],
                        (short)msgParams[4], (short)msgParams[5], (short)msgParams[6], (short)msgParams[7], (short)msgParams[8], (short)msgParams[9], (DateTime)msgParams[10]);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.MatrixPoints.Command.Id)
            {
                // MatrixPoints expects 12 values: ushort, byte, seven shorts at indices 2 to 8,
                // then two more shorts and a DateTime at index 11. In total that is nine shorts
                // between the byte and the date.
                returnedMessage = new U2HMatrixPointsMessage(uiUnitId, (ushort)msgParams[0], (byte)msgParams[1], (short)msgParams[2], (short)msgParams[3],
                (short)msgParams[4], (short)msgParams[5], (short)msgParams[6], (short)msgParams[7], (short)msgParams[8], (short)msgParams[9], (short)msgParams[10], (DateTime)msgParams[11]);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.ModemOverTemp.Command.Id)
            {
                returnedMessage = new U2HModemOverTempMessage(uiUnitId, (byte)msgParams[0], (DateTime)msgParams[1]);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.ModemTempOk.Command.Id)
            {
                returnedMessage = new U2HModemTempOkMessage(uiUnitId, (byte)msgParams[0], (DateTime)msgParams[1]);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.Nak.Command.Id)
            {
                returnedMessage = new U2HNakMessage(uiUnitId, (byte)msgParams[0], (byte)msgParams[1], (DateTime)msgParams[2]);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.PostProblem.Command.Id)
            {
                returnedMessage = new U2HPostProblemMessage(uiUnitId, (byte)msgParams[0]);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.ReadResponse.Command.Id)
            {
                // The first ReadResponse value must be boxed as int, not short or uint, and the
                // second is the raw byte[] payload.
                returnedMessage = new U2HReadResponseMessage(uiUnitId, (int)msgParams[0], (byte[])msgParams[1], (DateTime)msgParams[2]);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.Reset.Command.Id)
            {
                returnedMessage = new U2HResetMessage(uiUnitId, (byte)msgParams[0], (DateTime)msgParams[1]);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.SessionStatistics.Command.Id)
            {
                // SessionStatistics mixes ushort, short and uint at fixed indices: short at index
                // 2 and uint at index 5, the rest ushort, and the DateTime at index 9. A uint
                // value boxed as int fails at index 5.
                returnedMessage = new U2HSessionStatisticsMessage(uiUnitId, (ushort)msgParams[0], (ushort)msgParams[1], (short)msgParams[2], (ushort)msgParams[3],
                        (ushort)msgParams[4], (uint)msgParams[5], (ushort)msgParams[6], (ushort)msgParams[7], (ushort)msgParams[8], (DateTime)msgParams[9]);
            }
            else if(bCommandId == Messages.U2HMessages.Messages.SSNBias.Command.Id && !Messages.U2HMessages.Messages.VoltageCalibDebug.Command.Name.Equals(sCommandName))
            {
                // The parameter count picks the SSNBias variant. Exactly five values give
                // U2HSSNBiasMessage with four shorts and a DateTime. Any other count goes to
                // U2HSSNBiasMessage2, which reads four values: three shorts and a DateTime at
                // index 3. A list of three values therefore throws IndexOutOfRangeException.
                if (msgParams.Length == 5)
                {
                    returnedMessage = new U2HSSNBiasMessage(uiUnitId, (short)msgParams[0], (short)msgParams[1], (short)msgParams[2], (short)msgParams[3], (DateTime)msgParams[4]);
                }
                else
                {
                    // Any count other than five reaches here, including six or more. The extra
                    // values beyond index 3 are ignored.
                    returnedMessage = new U2HSSNBiasMessage2(uiUnitId, (short)msgParams[0], (short)msgParams[1], (short)msgParams[2], (DateTime)msgParams[3]);
                }
            }
            else if (bCommandId == Messages.U2HMessages.Messages.StartInstallation.Command.Id)
            {
                returnedMessage = new U2HStartInstallationMessage(uiUnitId, (byte)msgParams[0]);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.SystemState.Command.Id)
            {
                returnedMessage = new U2HSystemStateMessage(uiUnitId, (byte)msgParams[0]);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.TamperingUnit.Command.Id)
            {
                returnedMessage = new U2HTamperingUnitMessage(uiUnitId, (byte)msgParams[0], (DateTime)msgParams[1]);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.UnitOverTemp.Command.Id)
            {
                returnedMessage = new U2HUnitOverTempMessage(uiUnitId, (byte)msgParams[0], (DateTime)msgParams[1]);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.UnitTempOk.Command.Id)
            {
                returnedMessage = new U2HUnitTempOkMessage(uiUnitId, (byte)msgParams[0], (DateTime)msgParams[1]);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.WriteAck.Command.Id)
            {
                // WriteAck expects a byte, a uint, a short, a byte and a DateTime. The uint at
                // index 1 must be boxed as uint, so a plain integer literal needs an explicit
                // cast.
                returnedMessage = new U2HWriteAckMessage(uiUnitId, (byte)msgParams[0], (uint)msgParams[1], (short)msgParams[2], (byte)msgParams[3], (DateTime)msgParams[4]);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.ConfigurationChanged.Command.Id)
            {
                returnedMessage = new U2HConfigurationChangedMessage(uiUnitId, (int)msgParams[0], (byte[])msgParams[1], (DateTime)msgParams[2]);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.Reconnect.Command.Id)
            {
                returnedMessage = new U2HReconnectMessage(uiUnitId, (DateTime)msgParams[0]);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.GetRTC.Command.Id)
            {
                returnedMessage = new U2HGetRTCMessage(uiUnitId, (DateTime)msgParams[0]);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.ReadyToFlash.Command.Id)
            {
                returnedMessage = new U2HReadyToFlashMessage(uiUnitId, (DateTime)msgParams[0]);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.DisconnectPower.Command.Id)
            {
                returnedMessage = new U2HDisconnectPowerMessage(uiUnitId, (DateTime)msgParams[0]);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.ReconnectPower.Command.Id)
            {
                returnedMessage = new U2HReconnectPowerMessage(uiUnitId, (DateTime)msgParams[0]);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.BatteryUnder25.Command.Id)
            {
                returnedMessage = new U2HBatteryUnder25Message(uiUnitId, (DateTime)msgParams[0]);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.BatteryUnder4.Command.Id)
            {
                returnedMessage = new U2HBatteryUnder4Message(uiUnitId, (DateTime)msgParams[0]);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.TreeNode.Command.Id)
            {
                // TreeNode has no DateTime argument; it takes a short and two bytes after the unit
                // id.
                returnedMessage = new U2HTreeNodeMessage(uiUnitId, (short)msgParams[0], (byte)msgParams[1], (byte)msgParams[2]);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.ButtonPressed.Command.Id)
            {
                returnedMessage = new U2HButtonPressedMessage(uiUnitId, (byte)msgParams[0]);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.GenericCommand.Command.Id)
            {
                // The GenericCommand id is shared by four message names, so sCommandName, not the
                // id, picks the class. The comparison uses string.Equals, which is case-sensitive
                // and ordinal. A name that differs only in case, or any other name mapping to this
                // id, leaves the result null.
                if (Messages.U2HMessages.Messages.Ignition.Command.Name.Equals(sCommandName))
                {
                    // The four generic messages share a leading layout of byte, byte, UInt16,
                    // DateTime at indices 0 to 3. Only the values after index 3 differ. For
                    // Ignition those are a byte, an int and a second DateTime, seven values in
                    // all.
                    returnedMessage = new U2HIgnitionMessage(uiUnitId, (byte)msgParams[0], (byte)msgParams[1], (UInt16)msgParams[2], (DateTime)msgParams[3], (byte)msgParams[4], (int)msgParams[5], (DateTime)msgParams[6]);
                }
                else if (Messages.U2HMessages.Messages.FirmwareParams.Command.Name.Equals(sCommandName))
                {
                    // FirmwareParams adds a single Int16 after the shared four values, so it
                    // expects five values in total.
                    returnedMessage = new U2HFirmwareParamsMessage(uiUnitId, (byte)msgParams[0], (byte)msgParams[1], (UInt16)msgParams[2], (DateTime)msgParams[3], (Int16)msgParams[4]);
                }
                else if (Messages.U2HMessages.Messages.DriverKey.Command.Name.Equals(sCommandName))
                {
                    // DriverKey adds two bytes and a byte[] after the shared four values, eight
                    // values in total.
                    returnedMessage = new U2HDriverKeyMessage(uiUnitId, (byte)msgParams[0], (byte)msgParams[1], (UInt16)msgParams[2], (DateTime)msgParams[3], (byte)msgParams[4], (byte)msgParams[5], (byte[])msgParams[6]);
                }
                else if (Messages.U2HMessages.Messages.RFID.Command.Name.Equals(sCommandName))
                {
                    // RFID places its byte[] at index 5, between a byte and two trailing bytes,
                    // for eight values in total.
                    returnedMessage = new U2HRFIDMessage(uiUnitId, (byte)msgParams[0], (byte)msgParams[1], (UInt16)msgParams[2], (DateTime)msgParams[3], (byte)msgParams[4], (byte[])msgParams[5], (byte)msgParams[6], (byte)msgParams[7]);
                }
            }
            else if (bCommandId == Messages.U2HMessages.Messages.VoltageCalibDebug.Command.Id)
            {
                // VoltageCalibDebug has the same five-value shape as the five-value SSNBias case:
                // four Int16 values and a DateTime. Its name is excluded from the SSNBias branch
                // above, so it reaches this branch instead.
                returnedMessage = new U2HVoltageCalibDebugMessage(uiUnitId, (Int16)msgParams[0], (Int16)msgParams[1], (Int16)msgParams[2], (Int16)msgParams[3], (DateTime)msgParams[4]);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.LogDebug.Command.Id)
            {
                // LogDebug takes its text as a string at index 0, and a null string is passed
                // through to the constructor.
                returnedMessage = new U2HLogDebugMessage(uiUnitId, (string)msgParams[0], (DateTime)msgParams[1]);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.UnitHealth.Command.Id)
            {
                returnedMessage = new U2HUnitHealthMessage(uiUnitId, (short)msgParams[0], (short)msgParams[1], (short)msgParams[2], 
                    (short)msgParams[3], (byte)msgParams[4], (byte)msgParams[5], (byte)msgParams[6], (DateTime)msgParams[7]);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.EndInstallationEx.Command.Id)
            {
                returnedMessage = new U2HEndInstallationExMessage(uiUnitId, (short)msgParams[0], (short)msgParams[1], (short)msgParams[2],
                    (byte)msgParams[3], (byte)msgParams[4], (byte)msgParams[5], (byte)msgParams[6], (DateTime)msgParams[7]);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.EcmData.Command.Id)
            {
                // From EcmData onward, most branches end with ILocation values instead of a
                // DateTime. These are interface references, so any implementing object, or null,
                // passes the cast.
                returnedMessage = new U2HECMDataMessage(uiUnitId, (UInt16)msgParams[0], (string)msgParams[1], (ILocation)msgParams[2]);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.NoSeatbeltStart.Command.Id)
            {
                returnedMessage = new U2HNoSeatbeltStartMessage(uiUnitId, (byte)msgParams[0], (UInt16)msgParams[1], (ILocation)msgParams[2]);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.NoSeatbelt.Command.Id)
            {
                returnedMessage = new U2HNoSeatbeltMessage(uiUnitId, (byte)msgParams[0], (UInt16)msgParams[1], (ILocation)msgParams[2], (ILocation)msgParams[3], (ILocation)msgParams[4]);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.BackingStart.Command.Id)
            {
                returnedMessage = new U2HBackingStartMessage(uiUnitId, (byte)msgParams[0], (UInt16)msgParams[1], (UInt16)msgParams[2], (ILocation)msgParams[3]);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.Backing.Command.Id)
            {
                returnedMessage = new U2HBackingMessage(uiUnitId, (byte)msgParams[0], (UInt16)msgParams[1], (UInt16)msgParams[2], (ILocation)msgParams[3], (ILocation)msgParams[4], (ILocation)msgParams[5]);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.EcmIgnition.Command.Id)
            {
                // For EcmIgnition, TripStart and TripEnd, the leading constructor argument is read
                // from msgParams[0] as a uint, and uiUnitId is not among the arguments passed.
                // Callers must put that uint first in the array; a boxed int there throws
                // InvalidCastException.
                returnedMessage = new U2HECMIgnitionMessage((uint)msgParams[0], (byte)msgParams[1], (UInt16)msgParams[2], (byte)msgParams[3], (uint)msgParams[4], (string)msgParams[5], (ILocation)msgParams[6]);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.TripStart.Command.Id)
            {
                returnedMessage = new U2HTripStartMessage((uint)msgParams[0], (byte)msgParams[1], (UInt16)msgParams[2], (string)msgParams[3], (ILocation)msgParams[4]);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.TripEnd.Command.Id)
            {
                // TripEnd expects 15 values at indices 0 to 14. The string sits at index 12 and
                // two ILocation values at 13 and 14. Index 4 is Int16 and index 7 is uint; the
                // other numeric slots are UInt16, except the byte at index 1.
                returnedMessage = new U2HTripEndMessage((uint)msgParams[0], (byte)msgParams[1], (UInt16)msgParams[2], (UInt16)msgParams[3], (Int16)msgParams[4], (UInt16)msgParams[5], (UInt16)msgParams[6], (uint)msgParams[7], (UInt16)msgParams[8], (UInt16)msgParams[9], (UInt16)msgParams[10], (UInt16)msgParams[11], (string)msgParams[12], (ILocation)msgParams[13], (ILocation)msgParams[14]);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.RfNodeHealth.Command.Id)
            {
                returnedMessage = new U2HRFNodeHealthMessage(uiUnitId, (UInt16)msgParams[0], (string)msgParams[1], (ILocation)msgParams[2]);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.PostedSpeed.Command.Id)
            {
                returnedMessage = new U2HPostedSpeedEventMessage(uiUnitId, (UInt16)msgParams[0], (byte)msgParams[1], (byte)msgParams[2], (ILocation)msgParams[3], (ILocation)msgParams[4], (ILocation)msgParams[5]);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.RfNetDiagnostics.Command.Id)
            {
                returnedMessage = new U2HRFNetDiagnosticsMessage(uiUnitId, (UInt16)msgParams[0], (string)msgParams[1], (ILocation)msgParams[2]);
            }

            // This starts a new if chain rather than continuing the else-if above, so it is
            // evaluated even after an earlier branch has already set returnedMessage. It only
            // changes the result when the id equals one of these five descriptors.
            if (bCommandId == Messages.U2HMessages.Messages.MEHeadway.Command.Id)
            {
                // MEHeadway expects ten values: ushort, three bytes, a short, a ushort, two bytes,
                // then two ILocation values at indices 8 and 9.
                returnedMessage = new U2HMEHeadwayMessage(uiUnitId, (ushort)msgParams[0], (byte)msgParams[1], (byte)msgParams[2], (byte)msgParams[3], (short)msgParams[4], (ushort)msgParams[5], (byte)msgParams[6], (byte)msgParams[7], (ILocation)msgParams[8], (ILocation)msgParams[9]);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.MELaneDeparture.Command.Id)
            {
                // The four other ME messages share the ushort followed by three bytes. Lane
                // departure alone adds a fourth byte before its single ILocation.
                returnedMessage = new U2HMELaneDepartureMessage(uiUnitId, (ushort)msgParams[0], (byte)msgParams[1], (byte)msgParams[2], (byte)msgParams[3], (byte)msgParams[4], (ILocation)msgParams[5]);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.MEForwardCollision.Command.Id)
            {
                returnedMessage = new U2HMEForwardCollisionMessage(uiUnitId, (ushort)msgParams[0], (byte)msgParams[1], (byte)msgParams[2], (byte)msgParams[3], (ILocation)msgParams[4]);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.METampering.Command.Id)
            {
                returnedMessage = new U2HMETamperingMessage(uiUnitId, (ushort)msgParams[0], (byte)msgParams[1], (byte)msgParams[2], (byte)msgParams[3], (ILocation)msgParams[4]);
            }
            else if (bCommandId == Messages.U2HMessages.Messages.MEPedestrianCollision.Command.Id)
            {
                returnedMessage = new U2HMEPedestrianCollisionMessage(uiUnitId, (ushort)msgParams[0], (byte)msgParams[1], (byte)msgParams[2], (byte)msgParams[3], (ILocation)msgParams[4]);
            }

            // A single exit for both chains, returning null when neither chain matched.
            return returnedMessage;
        }

        /// <summary>
        /// Returns a new, empty instance for a message type id using each class's parameterless
        /// constructor, presumably for a caller to fill in afterwards. It does not read any buffer.
        /// The first matching id returns at once, and an unknown id returns null.
        /// </summary>
        public override IBaseMessage GetMessageByMsgTypeId(int iMsgTypeId)
        {
            // Message type ids are a separate key from command ids. Each descriptor's
            // MessageTypeId is compared here, so types that share a command id can still be told
            // apart.
            if (iMsgTypeId == Messages.U2HMessages.Messages.Ack.MessageTypeId)
            {
                return new U2HAckMessage();
            }
            if (iMsgTypeId == Messages.U2HMessages.Messages.Nak.MessageTypeId)
            {
                return new U2HNakMessage();
            }
            if (iMsgTypeId == Messages.U2HMessages.Messages.CalibAck.MessageTypeId)
            {
                return new U2HCalibAckMessage();
            }
            if (iMsgTypeId == Messages.U2HMessages.Messages.ReadResponse.MessageTypeId)
            {
                return new U2HReadResponseMessage();
            }
            if (iMsgTypeId == Messages.U2HMessages.Messages.GraphData.MessageTypeId)
            {
                return new U2HGraphDataMessage();
            }
            if (iMsgTypeId == Messages.U2HMessages.Messages.Dallas.MessageTypeId)
            {
                return new U2HDallasMessage();
            }
            if (iMsgTypeId == Messages.U2HMessages.Messages.Reconnect.MessageTypeId)
            {
                return new U2HReconnectMessage();
            }
            if (iMsgTypeId == Messages.U2HMessages.Messages.Reset.MessageTypeId)
            {
                return new U2HResetMessage();
            }
            if (iMsgTypeId == Messages.U2HMessages.Messages.Maneuver.MessageTypeId)
            {
                return new U2HManeuverMessage();
            }
            if (iMsgTypeId == Messages.U2HMessages.Messages.StartInstallation.MessageTypeId)
            {
                return new U2HStartInstallationMessage();
            }
            if (iMsgTypeId == Messages.U2HMessages.Messages.EndInstallation.MessageTypeId)
            {
                return new U2HEndInstallationMessage();
            }
            if (iMsgTypeId == Messages.U2HMessages.Messages.SystemState.MessageTypeId)
            {
                return new U2HSystemStateMessage();
            }
            // The SSNBias type id always yields U2HSSNBiasMessage here. U2HSSNBiasMessage2, which
            // the buffer path chooses by length, has no type-id branch of its own in this method.
            if (iMsgTypeId == Messages.U2HMessages.Messages.SSNBias.MessageTypeId)
            {
                return new U2HSSNBiasMessage();
            }
            if (iMsgTypeId == Messages.U2HMessages.Messages.FactoryStatus.MessageTypeId)
            {
                return new U2HFactoryStatusMessage();
            }
            if (iMsgTypeId == Messages.U2HMessages.Messages.CalibPoints.MessageTypeId)
            {
                return new U2HCalibPointsMessage();
            }
            if (iMsgTypeId == Messages.U2HMessages.Messages.GetRTC.MessageTypeId)
            {
                return new U2HGetRTCMessage();
            }
            if (iMsgTypeId == Messages.U2HMessages.Messages.ReadyToFlash.MessageTypeId)
            {
                return new U2HReadyToFlashMessage();
            }
            if (iMsgTypeId == Messages.U2HMessages.Messages.DisconnectPower.MessageTypeId)
            {
                return new U2HDisconnectPowerMessage();
            }
            if (iMsgTypeId == Messages.U2HMessages.Messages.ReconnectPower.MessageTypeId)
            {
                return new U2HReconnectPowerMessage();
            }
            if (iMsgTypeId == Messages.U2HMessages.Messages.TamperingUnit.MessageTypeId)
            {
                return new U2HTamperingUnitMessage();
            }
            if (iMsgTypeId == Messages.U2HMessages.Messages.PostProblem.MessageTypeId)
            {
                return new U2HPostProblemMessage();
            }
            if (iMsgTypeId == Messages.U2HMessages.Messages.BatteryUnder25.MessageTypeId)
            {
                return new U2HBatteryUnder25Message();
            }
            if (iMsgTypeId == Messages.U2HMessages.Messages.BatteryUnder4.MessageTypeId)
            {
                return new U2HBatteryUnder4Message();
            }
            if (iMsgTypeId == Messages.U2HMessages.Messages.ChargerOverTemp.MessageTypeId)
            {
                return new U2HChargerOverTempMessage();
            }
            if (iMsgTypeId == Messages.U2HMessages.Messages.ChargerTempOk.MessageTypeId)
            {
                return new U2HChargerTempOkMessage();
            }
            if (iMsgTypeId == Messages.U2HMessages.Messages.ModemOverTemp.MessageTypeId)
            {
                return new U2HModemOverTempMessage();
            }
            if (iMsgTypeId == Messages.U2HMessages.Messages.ModemTempOk.MessageTypeId)
            {
                return new U2HModemTempOkMessage();
            }
            if (iMsgTypeId == Messages.U2HMessages.Messages.UnitOverTemp.MessageTypeId)
            {
                return new U2HUnitOverTempMessage();
            }
            if (iMsgTypeId == Messages.U2HMessages.Messages.UnitTempOk.MessageTypeId)
            {
                return new U2HUnitTempOkMessage();
            }
            if (iMsgTypeId == Messages.U2HMessages.Messages.SessionStatistics.MessageTypeId)
            {
                return new U2HSessionStatisticsMessage();
            }
            if (iMsgTypeId == Messages.U2HMessages.Messages.MatrixPoints.MessageTypeId)
            {
                return new U2HMatrixPointsMessage();
            }
            if (iMsgTypeId == Messages.U2HMessages.Messages.WriteAck.MessageTypeId)
            {
                return new U2HWriteAckMessage();
            }
            if (iMsgTypeId == Messages.U2HMessages.Messages.ConfigurationChanged.MessageTypeId)
            {
                return new U2HConfigurationChangedMessage();
            }
            if (iMsgTypeId == Messages.U2HMessages.Messages.TreeNode.MessageTypeId)
            {
                return new U2HTreeNodeMessage();
            }
            if (iMsgTypeId == Messages.U2HMessages.Messages.ButtonPressed.MessageTypeId)
            {
                return new U2HButtonPressedMessage();
            }
            // FirmwareParams, Ignition, DriverKey and RFID each have their own type id here, even
            // though on the wire they share the GenericCommand id. This method can therefore
            // create them without a structure-type lookup.
            if (iMsgTypeId == Messages.U2HMessages.Messages.FirmwareParams.MessageTypeId)
            {
                return new U2HFirmwareParamsMessage();
            }
            if (iMsgTypeId == Messages.U2HMessages.Messages.Ignition.MessageTypeId)
            {
                return new U2HIgnitionMessage();
            }
            if (iMsgTypeId == Messages.U2HMessages.Messages.DriverKey.MessageTypeId)
            {
                return new U2HDriverKeyMessage();
            }
            if (iMsgTypeId == Messages.U2HMessages.Messages.RFID.MessageTypeId)
            {
                return new U2HRFIDMessage();
            }
            // VoltageCalibDebug has its own type id, so it gets a distinct empty instance even
            // where its command id matches another descriptor's.
            if (iMsgTypeId == Messages.U2HMessages.Messages.VoltageCalibDebug.MessageTypeId)
            {
                return new U2HVoltageCalibDebugMessage();
            }
            if (iMsgTypeId == Messages.U2HMessages.Messages.LogDebug.MessageTypeId)
            {
                return new U2HLogDebugMessage();
            }

            // The remaining checks continue in the same first-match order. From EndInstallationEx
            // on they form one else-if chain that ends in the null default.
            if (iMsgTypeId == Messages.U2HMessages.Messages.UnitHealth.MessageTypeId)
            {
                return new U2HUnitHealthMessage();
            } if (iMsgTypeId == Messages.U2HMessages.Messages.EndInstallationEx.MessageTypeId)
            {
                // Reached only when the UnitHealth test above did not return, because that test
                // exits the method when it matches.
                return new U2HEndInstallationExMessage();
            }
            else if (iMsgTypeId == Messages.U2HMessages.Messages.EcmData.MessageTypeId)
            {
                return new U2HECMDataMessage();
            }
            else if (iMsgTypeId == Messages.U2HMessages.Messages.NoSeatbeltStart.MessageTypeId)
            {
                return new U2HNoSeatbeltStartMessage();
            }
            else if (iMsgTypeId == Messages.U2HMessages.Messages.NoSeatbelt.MessageTypeId)
            {
                return new U2HNoSeatbeltMessage();
            }
            else if (iMsgTypeId == Messages.U2HMessages.Messages.BackingStart.MessageTypeId)
            {
                return new U2HBackingStartMessage();
            }
            else if (iMsgTypeId == Messages.U2HMessages.Messages.Backing.MessageTypeId)
            {
                return new U2HBackingMessage();
            }
            else if (iMsgTypeId == Messages.U2HMessages.Messages.EcmIgnition.MessageTypeId)
            {
                return new U2HECMIgnitionMessage();
            }
            else if (iMsgTypeId == Messages.U2HMessages.Messages.TripStart.MessageTypeId)
            {
                return new U2HTripStartMessage();
            }
            else if (iMsgTypeId == Messages.U2HMessages.Messages.TripEnd.MessageTypeId)
            {
                return new U2HTripEndMessage();
            }
            else if (iMsgTypeId == Messages.U2HMessages.Messages.RfNodeHealth.MessageTypeId)
            {
                return new U2HRFNodeHealthMessage();
            }
            else if (iMsgTypeId == Messages.U2HMessages.Messages.PostedSpeed.MessageTypeId)
            {
                return new U2HPostedSpeedEventMessage();
            }
            else if (iMsgTypeId == Messages.U2HMessages.Messages.RfNetDiagnostics.MessageTypeId)
            {
                return new U2HRFNetDiagnosticsMessage();
            }
            else if (iMsgTypeId == Messages.U2HMessages.Messages.MEHeadway.MessageTypeId)
            {
                return new U2HMEHeadwayMessage();
            }
            else if (iMsgTypeId == Messages.U2HMessages.Messages.MELaneDeparture.MessageTypeId)
            {
                return new U2HMELaneDepartureMessage();
            }
            else if (iMsgTypeId == Messages.U2HMessages.Messages.MEForwardCollision.MessageTypeId)
            {
                return new U2HMEForwardCollisionMessage();
            }
            else if (iMsgTypeId == Messages.U2HMessages.Messages.METampering.MessageTypeId)
            {
                return new U2HMETamperingMessage();
            }
            else if (iMsgTypeId == Messages.U2HMessages.Messages.MEPedestrianCollision.MessageTypeId)
            {
                return new U2HMEPedestrianCollisionMessage();
            }
            else if (iMsgTypeId == Messages.U2HMessages.Messages.BinaryGPSAggr.MessageTypeId)
            {
                return new U2HBinaryGPSAggrMessage();
            }
            else
            {
                // Any type id not compared above, including 0 or a negative value, falls to this
                // null result rather than raising an exception. Callers must check the result for
                // null.
                return null;
            }
        }
    }
}
