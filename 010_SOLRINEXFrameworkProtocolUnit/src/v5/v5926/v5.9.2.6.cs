using System;

using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;

using IBaseMessage = SOLRINEX.Framework.Protocol.Base.Interface.Message.IBaseMessage;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5926
{
    public class MinorVersion : V5BaseMinorVersion
    {
        public const int FW_VERSION = 5926;
        private const string FW_FORMATED_VERSION = "5.9.2.6";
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

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5926
{
    internal class H2UMessages : v5916.H2UMessages
    {
        internal H2UMessages(IUnitParameters unitParameters)
            : base(unitParameters)
        {
        }

    }
}

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5926
{
    internal class U2HMessages : v5916.U2HMessages
    {
        internal U2HMessages()
        {
            // This is the only command this version registers. It is added after every command the
            // base constructors registered.
            AddCommand(Messages.U2HMessages.Messages.VideoRecordButton);
        }

        public override IBaseMessage GetMessageByBuffer(byte[] buffer)
        {
            IBaseMessage messageFound = base.GetMessageByBuffer(buffer);

            // The && means the buffer is read for a command id only when no older version claimed
            // it. An unmatched id stays null.
            if ((messageFound == null) && (ExtractCommandId(buffer) == SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2HMessages.Messages.VideoRecordButton.Command.Id))
            {
                messageFound = new Messages.U2H.U2HVideoRecordButtonMessage(buffer);
            }

            return (messageFound);
        }

        public override IBaseMessage GetMessageByCommandName(string sCommandName, uint uiUnitId, params object[] msgParams)
        {
            IBaseMessage messageFound = base.GetMessageByCommandName(sCommandName, uiUnitId, msgParams);

            // GetCommandId is evaluated only after the base chain has returned null.
            if ((null == messageFound) && (GetCommandId(sCommandName, uiUnitId) == SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2HMessages.Messages.VideoRecordButton.Command.Id))
            {
                // The highest index read is 9, so msgParams needs at least ten entries or an
                // IndexOutOfRangeException is thrown. Index 9 goes through Convert.ToDateTime, so
                // a parsable date string works as well as a DateTime. Index 4 must already be a
                // byte array, because it is cast and not converted.
                messageFound = new SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H.U2HVideoRecordButtonMessage(uiUnitId, Convert.ToUInt16(msgParams[0]), (byte)(Convert.ToByte(msgParams[3])), (byte[])msgParams[4], Convert.ToInt32(msgParams[5]), Convert.ToInt32(msgParams[6]), Convert.ToUInt16(msgParams[7]), Convert.ToInt16(msgParams[8]), Convert.ToDateTime(msgParams[9]));
            }

            return (messageFound);
        }

        public override IBaseMessage GetMessageByMsgTypeId(int iMsgTypeId)
        {
            IBaseMessage messageFound = base.GetMessageByMsgTypeId(iMsgTypeId);

            // This version also answers for the RF node health, posted speed and video record
            // button type ids.
            if (messageFound == null)
            {
                // The four checks form an else-if chain, so at most one message is created. An id
                // that matches none of them stays null.
                if (SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2HMessages.Messages.RfNodeHealth.MessageTypeId == iMsgTypeId)
                {
                    messageFound = new SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H.U2HRFNodeHealthMessage();
                }
                else if (SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2HMessages.Messages.PostedSpeed.MessageTypeId == iMsgTypeId)
                {
                    messageFound = new SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H.U2HPostedSpeedEventMessage();
                }
                else if (SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2HMessages.Messages.PostedSpeedExtended.MessageTypeId == iMsgTypeId)
                {
                    messageFound = new SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H.U2HPostedSpeedExtendedEventMessage();
                }
                else if (SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2HMessages.Messages.VideoRecordButton.MessageTypeId == iMsgTypeId)
                {
                    messageFound = new SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H.U2HVideoRecordButtonMessage();
                }
            }

            return (messageFound);
        }
    }
}

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5926
{
    internal class UnitParameters : SOLRINEX.Framework.Protocol.Unit.v5.v5916.UnitParameters
    {
        internal UnitParameters(int iReadAddrStart, int iReadAddrEnd)
            : base(iReadAddrStart, iReadAddrEnd)
        {
            CurrentFirmwareVersion = MinorVersion.FW_VERSION;
        }
    }
}
