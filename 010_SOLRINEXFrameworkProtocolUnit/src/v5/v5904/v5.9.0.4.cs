using System;

using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;
using SOLRINEX.Framework.Protocol.Unit.v5.Parameters;

using IBaseMessage = SOLRINEX.Framework.Protocol.Base.Interface.Message.IBaseMessage;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5904
{
    public class MinorVersion : V5BaseMinorVersion
    {
        public const int FW_VERSION = 5904;
        private const string FW_FORMATED_VERSION = "5.9.0.4";
        private const int READ_ADDRESS_START = 1342241792;
        private const int READ_ADDRESS_END = 1342242503;

        public MinorVersion()
            : base(FW_FORMATED_VERSION, FW_VERSION, new DateTime(2010, 12, 1), READ_ADDRESS_START, READ_ADDRESS_END)
        {
            U2HMessages = new U2HMessages();
            H2UMessages = new H2UMessages(new UnitParameters(READ_ADDRESS_START, READ_ADDRESS_END));
        }
    }
}

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5904
{
    internal class H2UMessages : SOLRINEX.Framework.Protocol.Unit.v5.v5900.H2UMessages
    {
        internal H2UMessages(IUnitParameters unitParameters)
            : base(unitParameters)
        {
        }

    }
}

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5904
{
    internal class U2HMessages : SOLRINEX.Framework.Protocol.Unit.v5.v5900.U2HMessages
    {
        internal U2HMessages()
        {
            AddCommand(Messages.U2HMessages.Messages.WrongDriverKeyReport);
        }

        public override IBaseMessage GetMessageByBuffer(byte[] buffer)
        {
            IBaseMessage messageFound = base.GetMessageByBuffer(buffer);

            // The && stops the evaluation when the base chain already found a message, so
            // ExtractCommandId runs only for buffers that no older version recognised.
            if ((messageFound == null) && (ExtractCommandId(buffer) == SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2HMessages.Messages.WrongDriverKeyReport.Command.Id))
            {
                messageFound = new SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H.U2HWrongDriverKeyReportMessage(buffer);
            }

            return (messageFound);
        }

        public override IBaseMessage GetMessageByCommandName(string sCommandName, uint uiUnitId, params object[] msgParams)
        {
            IBaseMessage messageFound = base.GetMessageByCommandName(sCommandName, uiUnitId, msgParams);

            // GetCommandId is called only when the base chain returned null. Any other id leaves
            // the result null.
            if ((null == messageFound) && (GetCommandId(sCommandName, uiUnitId) == SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2HMessages.Messages.WrongDriverKeyReport.Command.Id))
            {
                // Reads nine arguments after the unit id, by position. Indexes 0, 1 and 6 become
                // UInt16. Index 2 becomes a byte. Index 3 is cast to byte[]. Indexes 4 and 5
                // become Int32. Index 7 becomes Int16. Index 8 is unboxed as DateTime. A direct
                // cast throws InvalidCastException for anything that is not a boxed DateTime, such
                // as a date string.
                messageFound = new SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H.U2HWrongDriverKeyReportMessage(uiUnitId, Convert.ToUInt16(msgParams[0]), Convert.ToUInt16(msgParams[1]), (byte)Convert.ToByte(msgParams[2]), (byte[])msgParams[3], Convert.ToInt32(msgParams[4]), Convert.ToInt32(msgParams[5]), Convert.ToUInt16(msgParams[6]), Convert.ToInt16(msgParams[7]), (DateTime)msgParams[8]);
            }

            return (messageFound);
        }

        public override IBaseMessage GetMessageByMsgTypeId(int iMsgTypeId)
        {
            IBaseMessage messageFound = base.GetMessageByMsgTypeId(iMsgTypeId);

            if ((messageFound == null) && (SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2HMessages.Messages.WrongDriverKeyReport.MessageTypeId == iMsgTypeId))
            {
                // The message is created empty, through its parameterless constructor, when only
                // its type id is known.
                messageFound = new SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H.U2HWrongDriverKeyReportMessage();
            }
            return (messageFound);

        }
    }
}


namespace SOLRINEX.Framework.Protocol.Unit.v5.v5904
{
    internal class UnitParameters : SOLRINEX.Framework.Protocol.Unit.v5.v5900.UnitParameters
    {

        internal UnitParameters(int iReadAddrStart, int iReadAddrEnd)
            : base(iReadAddrStart, iReadAddrEnd)
        {
            CurrentFirmwareVersion = MinorVersion.FW_VERSION;
            AddParameter(UnitParameterFactory.Factory.DriversDBVersion);
        }
    }
}
