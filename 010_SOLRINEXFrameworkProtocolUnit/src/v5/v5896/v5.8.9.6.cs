using System;

using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;
using SOLRINEX.Framework.Protocol.Unit.v5.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5896
{
    public class MinorVersion : V5BaseMinorVersion
    {
        public const int FW_VERSION = 5896;
        private const string FW_FORMATED_VERSION = "5.8.9.6";
        private const int READ_ADDRESS_START = 1342241792;
        private const int READ_ADDRESS_END = 1342242492;

        public MinorVersion()
            : base(FW_FORMATED_VERSION, FW_VERSION, new DateTime(2010, 12, 1), READ_ADDRESS_START, READ_ADDRESS_END)
        {
            U2HMessages = new U2HMessages();
            // The unit-to-host set is built first and takes no arguments. The host-to-unit set
            // needs the parameter collection for this window.
            H2UMessages = new H2UMessages(new UnitParameters(READ_ADDRESS_START, READ_ADDRESS_END));
        }
    }
}

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5896
{
    internal class H2UMessages : v5887.H2UMessages
    {
        internal H2UMessages(IUnitParameters unitParameters)
            : base(unitParameters)
        {
        }

    }
}

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5896
{
    internal class U2HMessages : v5887.U2HMessages
    {
        internal U2HMessages()
        {
        }

    }
}

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5896
{
    internal class UnitParameters : SOLRINEX.Framework.Protocol.Unit.v5.v5887.UnitParameters
    {

        internal UnitParameters(int iReadAddrStart, int iReadAddrEnd)
            : base(iReadAddrStart, iReadAddrEnd)
        {
            CurrentFirmwareVersion = MinorVersion.FW_VERSION;
            AddParameter(UnitParameterFactory.Factory.DefaultOperatorCode);
        }
    }
}
