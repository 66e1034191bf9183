using System;

using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;
using SOLRINEX.Framework.Protocol.Unit.v5.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5887
{
    public class MinorVersion : V5BaseMinorVersion
    {
        public const int FW_VERSION = 5887;
        private const string FW_FORMATED_VERSION = "5.8.8.7";
        private const int READ_ADDRESS_START = 1342241792;
        /// <summary>
        /// The read range ends lower than in later versions; the end grows as versions add
        /// parameters.
        /// </summary>
        private const int READ_ADDRESS_END = 1342242488;

        public MinorVersion()
            : base(FW_FORMATED_VERSION, FW_VERSION, new DateTime(2010, 12, 1), READ_ADDRESS_START, READ_ADDRESS_END)
        {
            U2HMessages = new U2HMessages();
            H2UMessages = new H2UMessages(new UnitParameters(READ_ADDRESS_START, READ_ADDRESS_END));
        }
    }
}

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5887
{
    /// <summary>
    /// Adds nothing over 5.8.8.1.
    /// </summary>
    internal class H2UMessages : v5881.H2UMessages
    {
        internal H2UMessages(IUnitParameters unitParameters)
            : base(unitParameters)
        {
        }

    }
}

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5887
{
    /// <summary>
    /// No new unit-to-host messages; all decoding comes from 5.8.8.1.
    /// </summary>
    internal class U2HMessages : v5881.U2HMessages
    {
        internal U2HMessages()
        {
        }

    }
}

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5887
{
    internal class UnitParameters : SOLRINEX.Framework.Protocol.Unit.v5.v5881.UnitParameters
    {

        internal UnitParameters(int iReadAddrStart, int iReadAddrEnd)
            : base(iReadAddrStart, iReadAddrEnd)
        {
            CurrentFirmwareVersion = MinorVersion.FW_VERSION;
            // Added after the base parameters, so it follows every inherited parameter in the
            // list.
            AddParameter(UnitParameterFactory.Factory.LandmarksGpsValidTimeOut);
        }
    }
}
