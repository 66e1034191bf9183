using System;

using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;

using IBaseMessage = SOLRINEX.Framework.Protocol.Base.Interface.Message.IBaseMessage;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5928
{
    public class MinorVersion : V5BaseMinorVersion
    {
        public const int FW_VERSION = 5928;
        private const string FW_FORMATED_VERSION = "5.9.2.8";
        private const int READ_ADDRESS_START = 1342241792;
        private const int READ_ADDRESS_END = 1342242505;

        public MinorVersion()
            : base(FW_FORMATED_VERSION, FW_VERSION, new DateTime(2010, 12, 1), READ_ADDRESS_START, READ_ADDRESS_END)
        {
            U2HMessages = new U2HMessages();
            // The same read window is given to the base class and to the parameter collection, so
            // both describe one range.
            H2UMessages = new H2UMessages(new UnitParameters(READ_ADDRESS_START, READ_ADDRESS_END));
        }
    }
}

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5928
{
    internal class H2UMessages : v5927.H2UMessages
    {
        internal H2UMessages(IUnitParameters unitParameters)
            : base(unitParameters)
        {
        }

    }
}

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5928
{
    internal class U2HMessages : v5927.U2HMessages
    {
        internal U2HMessages()
        {
            // This is added after the two alert-zone alert commands and every older command that
            // the base constructors registered.
            AddCommand(SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2HMessages.Messages.AlertZoneStatus);
        }

        public override IBaseMessage GetMessageByBuffer(byte[] buffer)
        {
            IBaseMessage messageFound = base.GetMessageByBuffer(buffer);

            // Because of the &&, the command id is read from the buffer only when the base chain
            // returned null. Any unmatched id stays null.
            if ((messageFound == null) && (ExtractCommandId(buffer) == SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2HMessages.Messages.AlertZoneStatus.Command.Id))
            {
                messageFound = new SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H.U2HAlertZoneStatusMessage(buffer);
            }

            return (messageFound);
        }

        public override IBaseMessage GetMessageByCommandName(string sCommandName, uint uiUnitId, params object[] msgParams)
        {
            IBaseMessage messageFound = base.GetMessageByCommandName(sCommandName, uiUnitId, msgParams);

            if ((null == messageFound) && (GetCommandId(sCommandName, uiUnitId) == SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2HMessages.Messages.AlertZoneStatus.Command.Id))
            {
                // Four arguments are read by position. Index 0 becomes UInt16, indexes 1 and 2
                // become bytes, and index 3 is cast to ILocation. A null at index 3 passes the
                // cast. A non-location object throws InvalidCastException, and a value such as 256
                // at index 1 or 2 throws OverflowException.
                messageFound = new SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H.U2HAlertZoneStatusMessage(uiUnitId, Convert.ToUInt16(msgParams[0]), Convert.ToByte(msgParams[1]), Convert.ToByte(msgParams[2]), (SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H.ILocation)(msgParams[3]));
            }

            return (messageFound);
        }

        public override IBaseMessage GetMessageByMsgTypeId(int iMsgTypeId)
        {
            IBaseMessage messageFound = base.GetMessageByMsgTypeId(iMsgTypeId);

            if ((messageFound == null) && (SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2HMessages.Messages.AlertZoneStatus.MessageTypeId == iMsgTypeId))
            {
                // The message is created empty through its parameterless constructor, and only
                // after the base chain has returned nothing for this id.
                messageFound = new SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H.U2HAlertZoneStatusMessage();
            }
            return (messageFound);

        }
    }
}


namespace SOLRINEX.Framework.Protocol.Unit.v5.v5928
{
    internal class UnitParameters : SOLRINEX.Framework.Protocol.Unit.v5.v5927.UnitParameters
    {
        internal UnitParameters(int iReadAddrStart, int iReadAddrEnd)
            : base(iReadAddrStart, iReadAddrEnd)
        {
            CurrentFirmwareVersion = MinorVersion.FW_VERSION;
        }
    }
}
