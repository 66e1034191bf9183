using System;

using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;

using IBaseMessage = SOLRINEX.Framework.Protocol.Base.Interface.Message.IBaseMessage;


namespace SOLRINEX.Framework.Protocol.Unit.v5.v5881
{
    public class MinorVersion : V5BaseMinorVersion
    {
        public const int FW_VERSION = 5881;
        private const string FW_FORMATED_VERSION = "5.8.8.1";
        private const int READ_ADDRESS_START = 1342241792;
        /// <summary>
        /// The window end lies 694 above the start, which is 47 more than in 5.8.4.4.
        /// </summary>
        private const int READ_ADDRESS_END = 1342242486;

        public MinorVersion()
            : base(FW_FORMATED_VERSION, FW_VERSION, new DateTime(2010, 12, 1), READ_ADDRESS_START, READ_ADDRESS_END)
        {
            U2HMessages = new U2HMessages();
            H2UMessages = new H2UMessages(new UnitParameters(READ_ADDRESS_START, READ_ADDRESS_END));
        }
    }
}

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5881
{
    internal class H2UMessages : SOLRINEX.Framework.Protocol.Unit.v5.v5877.H2UMessages
    {
        internal H2UMessages(IUnitParameters unitParameters)
            : base(unitParameters)
        {
        }

    }

}

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5881
{
    internal class U2HMessages : SOLRINEX.Framework.Protocol.Unit.v5.v5877.U2HMessages
    {

        internal U2HMessages()
        {
            AddCommand(SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2HMessages.Messages.AlertZoneAlertV2);
            AddCommand(SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2HMessages.Messages.AlertZoneAlertExV2);
        }

        public override IBaseMessage GetMessageByBuffer(byte[] buffer)
        {
            IBaseMessage messageFound = base.GetMessageByBuffer(buffer);

            if (messageFound == null)
            {
                // The id is read once and compared against both V2 command ids. A buffer whose id
                // matches neither leaves the result null for the caller.
                byte commandId = ExtractCommandId(buffer);

                if (commandId == SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2HMessages.Messages.AlertZoneAlertV2.Command.Id)
                {
                    messageFound = new SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H.U2HAlertZoneAlertV2Message(buffer);
                }
                if (commandId == SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2HMessages.Messages.AlertZoneAlertExV2.Command.Id)
                {
                    messageFound = new SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H.U2HAlertZoneAlertExV2Message(buffer);
                }

            }

            return (messageFound);
        }

        /// <summary>
        /// Builds a message from a command name, a unit id and loosely typed arguments. Each
        /// argument goes through Convert. A value that doesn't fit its slot throws
        /// OverflowException, for example 70000 in a UInt16 slot. Too few arguments throw
        /// IndexOutOfRangeException.
        /// </summary>
        public override IBaseMessage GetMessageByCommandName(string sCommandName, uint uiUnitId, params object[] msgParams)
        {
            IBaseMessage messageFound = base.GetMessageByCommandName(sCommandName, uiUnitId, msgParams);

            if (messageFound == null)
            {
                // The name is turned into an id only after the base chain has failed to build the
                // message. An id that matches neither V2 command returns null.
                byte commandId = GetCommandId(sCommandName, uiUnitId);
                if (commandId == SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2HMessages.Messages.AlertZoneAlertExV2.Command.Id)
                {
                    // Expects eight parameters ending with an ILocation.
                    messageFound = new SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H.U2HAlertZoneAlertExV2Message(uiUnitId, Convert.ToUInt16(msgParams[0]),
                            Convert.ToUInt16(msgParams[1]), Convert.ToByte(msgParams[2]),
                            Convert.ToUInt16(msgParams[3]),
                            Convert.ToUInt16(msgParams[4]), Convert.ToUInt16(msgParams[5]), Convert.ToUInt16(msgParams[6]), (ILocation)(msgParams[7]));
                }
                else if (commandId == SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2HMessages.Messages.AlertZoneAlertV2.Command.Id)
                {
                    // Expects five parameters ending with an ILocation.
                    messageFound = new SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H.U2HAlertZoneAlertV2Message(uiUnitId, Convert.ToUInt16(msgParams[0]),
                            Convert.ToUInt16(msgParams[1]), Convert.ToByte(msgParams[2]),
                            Convert.ToUInt16(msgParams[3]), (ILocation)(msgParams[4]));
                }
            }

            return (messageFound);
        }

        /// <summary>
        /// Creates a message through its parameterless constructor when only the type id is known.
        /// The base chain is asked first, and any id outside the two V2 types returns null.
        /// </summary>
        public override IBaseMessage GetMessageByMsgTypeId(int iMsgTypeId)
        {
            IBaseMessage messageFound = base.GetMessageByMsgTypeId(iMsgTypeId);

            if (messageFound == null)
            {
                if (iMsgTypeId == SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2HMessages.Messages.AlertZoneAlertV2.MessageTypeId)
                {
                    messageFound = new SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H.U2HAlertZoneAlertV2Message();
                }
                else if (iMsgTypeId == SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2HMessages.Messages.AlertZoneAlertExV2.MessageTypeId)
                {
                    messageFound = new SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H.U2HAlertZoneAlertExV2Message();
                }
            }
            return (messageFound);
        }
    }

}

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5881
{
    internal class UnitParameters : SOLRINEX.Framework.Protocol.Unit.v5.v5877.UnitParameters
    {

        internal UnitParameters(int iReadAddrStart, int iReadAddrEnd)
            : base(iReadAddrStart, iReadAddrEnd)
        {
            CurrentFirmwareVersion = MinorVersion.FW_VERSION;
        }
    }
}
