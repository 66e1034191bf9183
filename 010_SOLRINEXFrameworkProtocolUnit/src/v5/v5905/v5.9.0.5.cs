using System;

using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;
using SOLRINEX.Framework.Protocol.Unit.v5.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5905
{
    public class MinorVersion : V5BaseMinorVersion
    {
        public const int FW_VERSION = 5905;
        private const string FW_FORMATED_VERSION = "5.9.0.5";
        private const int READ_ADDRESS_START = 1342241792;
        private const int READ_ADDRESS_END = 1342242504;

        public MinorVersion()
            : base(FW_FORMATED_VERSION, FW_VERSION, new DateTime(2010, 12, 1), READ_ADDRESS_START, READ_ADDRESS_END)
        {
            U2HMessages = new U2HMessages();
            // The parameter collection is built with the same read window that the base class
            // receives, so the two agree.
            H2UMessages = new H2UMessages(new UnitParameters(READ_ADDRESS_START, READ_ADDRESS_END));
        }
    }
}

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5905
{
    internal class H2UMessages : v5904.H2UMessages
    {
        internal H2UMessages(IUnitParameters unitParameters)
            : base(unitParameters)
        {
        }

    }
}

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5905
{
    internal class U2HMessages : v5904.U2HMessages
    {
        internal U2HMessages()
        {
        }

    }
}

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5905
{
    internal class UnitParameters : SOLRINEX.Framework.Protocol.Unit.v5.v5904.UnitParameters
    {
        internal UnitParameters(int iReadAddrStart, int iReadAddrEnd)
            : base(iReadAddrStart, iReadAddrEnd)
        {
            CurrentFirmwareVersion = MinorVersion.FW_VERSION;

            // This is added after the drivers database version parameter and every earlier one,
            // because the whole base chain runs before this line.
            AddParameter(UnitParameterFactory.Factory.EnableMobileyeImpactOnDisplayScore);

        }
    }
}
