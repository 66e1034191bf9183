/*
 * Builds version 6 host-to-unit messages for firmware 6000 and every later factory that derives
 * from it, in three ways: parsing a received buffer by its command ID, constructing a new message
 * from a command name, a unit ID and positional parameters, and creating a blank message from a
 * message type ID. The constructor registers fourteen commands with the base class. Parameter
 * reads and writes go through the UnitParameters object given at construction, and a write
 * validates its value against the parameter's limits before any message is built.
 */
using System.Collections.Generic;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.Interface.Factory;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages;
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;
using SOLRINEX.Framework.Protocol.Unit.v6.Messages.H2U;
using SOLRINEX.Framework.Protocol.Unit.v6.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v6.Message.Param;
using SOLRINEX.Framework.Protocol.Unit.v6.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v6.v6000
{
    public class H2UMessages : Messages.BaseH2UMessages
    {
        /// <summary>
        /// unitParameters is stored by the base and read back through UnitParameters;
        /// ReadAllParametersMessage casts it to the v6 UnitParameters type.
        /// </summary>
        internal H2UMessages(IUnitParameters unitParameters)
            : base(unitParameters)
        {
            // The three factory methods below test command IDs with their own hard-coded branches,
            // so a command registered here also needs a branch in each of them.
            AddCommand(Messages.H2UMessages.Messages.Ack);
            AddCommand(Messages.H2UMessages.Messages.Nak);
            AddCommand(Messages.H2UMessages.Messages.Write);
            AddCommand(Messages.H2UMessages.Messages.Read);
            AddCommand(Messages.H2UMessages.Messages.WdtReset);
            AddCommand(Messages.H2UMessages.Messages.ResetBuffer);
            AddCommand(Messages.H2UMessages.Messages.Calib3DStart);
            AddCommand(Messages.H2UMessages.Messages.CalibUnit);
            AddCommand(Messages.H2UMessages.Messages.VSP);
            AddCommand(Messages.H2UMessages.Messages.RegisterUnitIMEIAck);
            AddCommand(Messages.H2UMessages.Messages.InitDownload);
            AddCommand(Messages.H2UMessages.Messages.DownloadLogs);
            AddCommand(Messages.H2UMessages.Messages.RestartInstallation);
            AddCommand(Messages.H2UMessages.Messages.UpgradeDisplay);
        }

        /// <summary>
        /// ExtractCommandId comes from the base class, and each branch hands the whole buffer to
        /// the parsing constructor of the matching message.
        /// </summary>
        public override IBaseMessage GetMessageByBuffer(byte[] buffer)
        {
            //call the extractCommandId only once
            var cmdId = ExtractCommandId(buffer);
            if(cmdId == Messages.H2UMessages.Messages.Calib3DStart.Command.Id)
                return new H2U3DCalibStartMessage(buffer);
            if(cmdId == Messages.H2UMessages.Messages.Ack.Command.Id)
                return new H2UAckMessage(buffer);
            if(cmdId == Messages.H2UMessages.Messages.CalibUnit.Command.Id)
                return new H2UCalibUnitMessage(buffer);
            if(cmdId == Messages.H2UMessages.Messages.Nak.Command.Id)
                return new H2UNakMessage(buffer);
            if(cmdId == Messages.H2UMessages.Messages.ResetBuffer.Command.Id)
                return new H2UResetBufferMessage(buffer);
            if(cmdId == Messages.H2UMessages.Messages.WdtReset.Command.Id)
                return new H2UWdtResetMessage(buffer);
            if(cmdId == Messages.H2UMessages.Messages.Read.Command.Id)
                return new H2UReadMessage(buffer);
            if(cmdId == Messages.H2UMessages.Messages.Write.Command.Id)
                return new H2UWriteMessage(buffer);
            if(cmdId == Messages.H2UMessages.Messages.VSP.Command.Id)
                return new H2UVSPMessage(buffer);
            if(cmdId == Messages.H2UMessages.Messages.DownloadLogs.Command.Id)
                return new H2UDownloadLogsMessage(buffer);
            if(cmdId == Messages.H2UMessages.Messages.RestartInstallation.Command.Id)
                return new H2URestartInstallationMessage(buffer);
            if (cmdId == Messages.H2UMessages.Messages.UpgradeDisplay.Command.Id)
                return new H2UUpgradeDisplayMessage(buffer);
            if(cmdId == Messages.H2UMessages.Messages.RegisterUnitIMEIAck.Command.Id)
                return new H2URegisterUnitIMEIAckMessage(buffer);
            if(cmdId == Messages.H2UMessages.Messages.InitDownload.Command.Id)
                return new H2UInitDownloadMessage(buffer);

            // An ID with no branch throws here, while the other two factory methods return null
            // for an unknown input.
            throw new Interface.Exceptions.UnsupportedCommandException(cmdId, null, buffer);
        }

        /// <summary>
        /// The name is resolved to an ID for the given unit before any branch is chosen. Every item
        /// in msgParams is positional and unboxed with a direct cast, so an item of the wrong type
        /// throws InvalidCastException.
        /// </summary>
        public override IBaseMessage GetMessageByCommandName(string sCommandName, uint uiUnitId, params object[] msgParams)
        {
            var cmdId = GetCommandId(sCommandName, uiUnitId);
            if (cmdId == Messages.H2UMessages.Messages.Calib3DStart.Command.Id)
                return new H2U3DCalibStartMessage(uiUnitId);
            if (cmdId == Messages.H2UMessages.Messages.Ack.Command.Id)
                return new H2UAckMessage(uiUnitId);
            if (cmdId == Messages.H2UMessages.Messages.CalibUnit.Command.Id)
                return new H2UCalibUnitMessage(uiUnitId);
            if (cmdId == Messages.H2UMessages.Messages.Nak.Command.Id)
                return new H2UNakMessage(uiUnitId);
            if (cmdId == Messages.H2UMessages.Messages.ResetBuffer.Command.Id)
                return new H2UResetBufferMessage(uiUnitId);
            if (cmdId == Messages.H2UMessages.Messages.WdtReset.Command.Id)
                return new H2UWdtResetMessage(uiUnitId);
            // Read expects the parameter name at msgParams[0], and Write expects the name, the
            // value and the reload flag at positions 0 to 2; neither branch checks the count
            // first, so a shorter array ends in IndexOutOfRangeException.
            if (cmdId == Messages.H2UMessages.Messages.Read.Command.Id)
                return ReadMessageByParamName(uiUnitId, (string)msgParams[0]);
            if (cmdId == Messages.H2UMessages.Messages.Write.Command.Id)
                return WriteMessageByParamName(uiUnitId, (string)msgParams[0], msgParams[1], (bool)msgParams[2]);
            if (cmdId == Messages.H2UMessages.Messages.VSP.Command.Id)
            {
                // The command name, the required count and the actual count go to the base format
                // string, so VSP called with two items reports 3 expected and 2 given.
                if (msgParams.Length < 3)
                    throw new Base.Interface.Exceptions.SOLRINEXProtocolException(
                        string.Format(FMT_INSUFFICIENT_NUMBER_OF_PARAMETERS, Messages.H2UMessages.Messages.VSP.Command.Name, 3, msgParams.Length), null);
                // Unboxing needs the exact boxed type, so an int in msgParams[0] throws even when
                // its value would fit in a ushort.
                var paramInstrId = (ushort)msgParams[0];
                var commandData = (string)msgParams[1];
                var bIsAux = (bool) msgParams[2];
                return new H2UVSPMessage(uiUnitId, paramInstrId, commandData, bIsAux);
            }

            if(cmdId == Messages.H2UMessages.Messages.RegisterUnitIMEIAck.Command.Id)
            {
                // This message is built only from the IMEI bytes and a server ID; unlike the other
                // branches it takes no unit ID.
                if (msgParams.Length < 2)
                    throw new Base.Interface.Exceptions.SOLRINEXProtocolException(
                        string.Format(FMT_INSUFFICIENT_NUMBER_OF_PARAMETERS, Messages.H2UMessages.Messages.RegisterUnitIMEIAck.Command.Name, 2, msgParams.Length), null);
                var IMEI = (byte[]) msgParams[0];
                var SERVER_ID = (int) msgParams[1];
                return new H2URegisterUnitIMEIAckMessage(IMEI, SERVER_ID);
            }

            if(cmdId == Messages.H2UMessages.Messages.InitDownload.Command.Id)
            {
                // The four positional items are the hardware revision, the count of files to
                // delete, the file type and the file name.
                if (msgParams.Length < 4)
                    throw new Base.Interface.Exceptions.SOLRINEXProtocolException(
                        string.Format(FMT_INSUFFICIENT_NUMBER_OF_PARAMETERS, Messages.H2UMessages.Messages.InitDownload.Command.Name, 4, msgParams.Length), null);
                var fullHardwareRevision = (string)msgParams[0];
                // A null count becomes 0, while a non-null count must be a boxed ushort.
                var filesToDelete = msgParams[1]==null?(ushort)0:(ushort)msgParams[1];
                var fileType = (string)msgParams[2];
                var filename = (string)msgParams[3];
                return new H2UInitDownloadMessage(uiUnitId, fullHardwareRevision,filesToDelete, fileType, filename);
            }
            if (cmdId == Messages.H2UMessages.Messages.DownloadLogs.Command.Id)
                return new H2UDownloadLogsMessage(uiUnitId);
            if (cmdId == Messages.H2UMessages.Messages.RestartInstallation.Command.Id)
                return new H2URestartInstallationMessage(uiUnitId);
            if (cmdId == Messages.H2UMessages.Messages.UpgradeDisplay.Command.Id)
                return new H2UUpgradeDisplayMessage(uiUnitId);

            // A command ID without a branch falls through to null, so callers have to check the
            // result.
            return null;
        }

        /// <summary>
        /// Creates a message with no content for a type ID, using unit ID 0 or the parameterless
        /// constructor, and returns null when the type ID is unknown.
        /// </summary>
        public override IBaseMessage GetMessageByMsgTypeId(int iMsgTypeId)
        {
            if(iMsgTypeId == Messages.H2UMessages.Messages.Ack.MessageTypeId)
                return new H2UAckMessage(0);
            if(iMsgTypeId == Messages.H2UMessages.Messages.Nak.MessageTypeId)
                return new H2UNakMessage(0);
            if(iMsgTypeId == Messages.H2UMessages.Messages.Write.MessageTypeId)
                return new H2UWriteMessage(0);
            if(iMsgTypeId == Messages.H2UMessages.Messages.Read.MessageTypeId)
                return new H2UReadMessage(0);
            if(iMsgTypeId == Messages.H2UMessages.Messages.WdtReset.MessageTypeId)
                return new H2UWdtResetMessage(0);
            if(iMsgTypeId == Messages.H2UMessages.Messages.ResetBuffer.MessageTypeId)
                return new H2UResetBufferMessage(0);
            if(iMsgTypeId == Messages.H2UMessages.Messages.Calib3DStart.MessageTypeId)
                return new H2U3DCalibStartMessage(0);
            if(iMsgTypeId == Messages.H2UMessages.Messages.CalibUnit.MessageTypeId)
                return new H2UCalibUnitMessage(0);
            if(iMsgTypeId == Messages.H2UMessages.Messages.InitDownload.MessageTypeId)
                return new H2UInitDownloadMessage();
            if(iMsgTypeId == Messages.H2UMessages.Messages.VSP.MessageTypeId)
                return new H2UVSPMessage();
            if(iMsgTypeId == Messages.H2UMessages.Messages.RegisterUnitIMEIAck.MessageTypeId)
                return new H2URegisterUnitIMEIAckMessage();
            if(iMsgTypeId == Messages.H2UMessages.Messages.DownloadLogs.MessageTypeId)
                return new H2UDownloadLogsMessage(0);
            if (iMsgTypeId == Messages.H2UMessages.Messages.RestartInstallation.MessageTypeId)
                return new H2URestartInstallationMessage(0);
            if (iMsgTypeId == Messages.H2UMessages.Messages.UpgradeDisplay.MessageTypeId)
                return new H2UUpgradeDisplayMessage(0);

            return null;
        }

        /// <summary>
        /// Returns five reads in a fixed order, one for each address block: system, communication,
        /// event, kinematics and UI. The cast throws InvalidCastException when the constructor was
        /// given a different IUnitParameters implementation.
        /// </summary>
        public override List<IBaseMessage> ReadAllParametersMessage(uint uUnitId, int iMaxDataSizePerPacket)
        {
            List<IBaseMessage> setMessage = new List<IBaseMessage>
                                                {
                                                    CreateReadMessage(uUnitId, ((UnitParameters)UnitParameters).SystemStartAddress, ((UnitParameters)UnitParameters).SystemEndAddress),
                                                    CreateReadMessage(uUnitId, ((UnitParameters)UnitParameters).CommunicationStartAddress, ((UnitParameters)UnitParameters).CommunicationEndAddress),
                                                    CreateReadMessage(uUnitId, ((UnitParameters)UnitParameters).EventStartAddress, ((UnitParameters)UnitParameters).EventEndAddress),
                                                    CreateReadMessage(uUnitId, ((UnitParameters)UnitParameters).KinematicsStartAddress, ((UnitParameters)UnitParameters).KinematicsEndAddress),
                                                    CreateReadMessage(uUnitId, ((UnitParameters)UnitParameters).UIStartAddress, ((UnitParameters)UnitParameters).UIEndAddress),
                                                };
            return setMessage;
        }

        /// <summary>
        /// The count includes both ends, so 0x100 to 0x1FF gives 256, and the result is cast to
        /// short.
        /// </summary>
        private H2UReadMessage CreateReadMessage(uint uUnitId, int StartAddress, int EndAddress)
        {
            return new H2UReadMessage(uUnitId, StartAddress, (short)(EndAddress - StartAddress + 1));
        }

        /// <summary>
        /// Makes a single read of the profile version parameter and wraps it in a list to match the
        /// return type.
        /// </summary>
        public override List<IBaseMessage> ReadProfileMessage(uint uUnitId)
        {
            var lRB = new List<IBaseMessage>
                          {
                              ReadMessageByParamName(uUnitId, UnitParameterFactory.Factory.ProfileVersion.Name)
                          };
            return lRB;
        }

        /// <summary>
        /// Looks up the writable parameter by name and rejects an invalid value with a protocol
        /// exception before any message exists.
        /// </summary>
        public override IBaseMessage WriteMessageByParamName(uint uiUnitId, string sParamName, object value,
                                                             bool bReloadFromFlash)
        {
            var uiParam = UnitParameters.GetWriteParam(sParamName);
            if (!uiParam.IsValid(value))
            {
                // A string parameter reports its MaxByteCount in the error, and any other
                // parameter type reports MinValue and MaxValue.
                if (uiParam is UnitParameterString)
                {
                    throw new Base.Interface.Exceptions.SOLRINEXProtocolException(
                        string.Format("UnitParameter '{0}' must not exceed {1} characters. {2}.", uiParam.Name, uiParam.MaxByteCount, uiParam), null);
                }

                throw new Base.Interface.Exceptions.SOLRINEXProtocolException(
                    string.Format("UnitParameter '{0}' value must be between {1} and {2}. {3}.", uiParam.Name, uiParam.MinValue, uiParam.MaxValue, uiParam), null);
            }
            var writeMessage = new H2UWriteUnitParameterMessage(uiUnitId, uiParam, value, bReloadFromFlash);
            return writeMessage;
        }

        /// <summary>
        /// The read uses GetParam rather than the GetWriteParam lookup used for writes, and the
        /// message is built from the parameter object itself.
        /// </summary>
        public override IBaseMessage ReadMessageByParamName(uint uiUnitId, string sParamName)
        {
            var uiParam = UnitParameters.GetParam(sParamName);
            var readMessage = new H2UReadMessage(uiUnitId, uiParam);
            return readMessage;
        }
    }
}
