using System;

using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;

using IBaseMessage = SOLRINEX.Framework.Protocol.Base.Interface.Message.IBaseMessage;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5927
{
    public class MinorVersion : V5BaseMinorVersion
    {
        public const int FW_VERSION = 5927;
        private const string FW_FORMATED_VERSION = "5.9.2.7";
        private const int READ_ADDRESS_START = 1342241792;
        private const int READ_ADDRESS_END = 1342242505;

        public MinorVersion()
            : base(FW_FORMATED_VERSION, FW_VERSION, new DateTime(2010, 12, 1), READ_ADDRESS_START, READ_ADDRESS_END)
        {
            U2HMessages = new U2HMessages();
            H2UMessages = new H2UMessages(new UnitParameters(READ_ADDRESS_START, READ_ADDRESS_END));
        }
    }
}

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5927
{
    internal class H2UMessages : v5926.H2UMessages
    {
        internal H2UMessages(IUnitParameters unitParameters)
            : base(unitParameters)
        {
        }

    }
}

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5927
{
    internal class U2HMessages : v5926.U2HMessages
    {
        internal U2HMessages()
        {
            // Both commands are added after the video record button and every older command
            // registered by the base constructors.
            AddCommand(Messages.U2HMessages.Messages.AlertZoneAlert);
            AddCommand(Messages.U2HMessages.Messages.AlertZoneAlertEx);
        }

        /// <summary>
        /// Decodes a buffer with the base chain first. The command id is extracted only when no
        /// older version produced a message.
        /// </summary>
        public override IBaseMessage GetMessageByBuffer(byte[] buffer)
        {
            IBaseMessage messageFound = base.GetMessageByBuffer(buffer);

            if (messageFound == null)
            {
                // The extracted id is compared against both report ids. A buffer matching neither
                // comes back null.
                byte commandId = ExtractCommandId(buffer);

                if (commandId == Messages.U2HMessages.Messages.AlertZoneAlert.Command.Id)
                {
                    messageFound = new Messages.U2H.U2HAlertZoneAlertMessage(buffer);
                }
                if (commandId == Messages.U2HMessages.Messages.AlertZoneAlertEx.Command.Id)
                {
                    messageFound = new Messages.U2H.U2HAlertZoneAlertExMessage(buffer);
                }
            }

            return (messageFound);
        }

        public override IBaseMessage GetMessageByCommandName(string sCommandName, uint uiUnitId, params object[] msgParams)
        {
            IBaseMessage messageFound = base.GetMessageByCommandName(sCommandName, uiUnitId, msgParams);

            // The name is mapped to an id only after the base chain fails. Any id other than the
            // extended alert returns null from this override.
            if ((messageFound == null) && (GetCommandId(sCommandName, uiUnitId) == Messages.U2HMessages.Messages.AlertZoneAlertEx.Command.Id))
            {
                // Seven arguments are read by position. Indexes 0, 1, 3, 4 and 5 become UInt16,
                // index 2 becomes a byte, and index 6 is cast to ILocation. A wrong type at index
                // 6 throws InvalidCastException, and an out-of-range number, such as 300 for the
                // byte, throws OverflowException.
                messageFound = new Messages.U2H.U2HAlertZoneAlertExMessage(uiUnitId, Convert.ToUInt16(msgParams[0]),
                        Convert.ToUInt16(msgParams[1]), Convert.ToByte(msgParams[2]),
                        Convert.ToUInt16(msgParams[3]), Convert.ToUInt16(msgParams[4]), Convert.ToUInt16(msgParams[5]), (ILocation)(msgParams[6]));
            }

            return (messageFound);
        }

        public override IBaseMessage GetMessageByMsgTypeId(int iMsgTypeId)
        {
            IBaseMessage messageFound = base.GetMessageByMsgTypeId(iMsgTypeId);

            // The type-id checks use else-if, so at most one empty message is created. Ids outside
            // the two reports stay null.
            if (messageFound == null)
            {
                if (iMsgTypeId == Messages.U2HMessages.Messages.AlertZoneAlert.MessageTypeId)
                {
                    messageFound = new Messages.U2H.U2HAlertZoneAlertMessage();
                }
                else if (iMsgTypeId == Messages.U2HMessages.Messages.AlertZoneAlertEx.MessageTypeId)
                {
                    messageFound = new Messages.U2H.U2HAlertZoneAlertExMessage();
                }
            }
            return (messageFound);
        }
    }
}

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5927
{
    internal class UnitParameters : v5926.UnitParameters
    {
        internal UnitParameters(int iReadAddrStart, int iReadAddrEnd)
            : base(iReadAddrStart, iReadAddrEnd)
        {
            // This overwrites the 5926 stamp set by the base constructor. No parameters are added.
            CurrentFirmwareVersion = MinorVersion.FW_VERSION;
        }
    }
}
