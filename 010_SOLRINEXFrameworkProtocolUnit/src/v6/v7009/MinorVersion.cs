using System;
using SOLRINEX.Framework.Protocol.Unit.v6.v7009;
using SOLRINEX.Framework.Protocol.Unit.v6.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v6.v7009
{
    public class MinorVersion : BaseMinorVersion
    {
        #region Constants

        public const int FW_VERSION = 7009;
        private const string FW_FORMATED_VERSION = "7.0.0.9";
        private const int READ_ADDRESS_START = 0x50010000;
        private const int READ_ADDRESS_END = 0x500108FD;        

        #endregion

        public MinorVersion()
            : base(FW_FORMATED_VERSION, FW_VERSION, new DateTime(2012, 11, 19), READ_ADDRESS_START, READ_ADDRESS_END)
        {
            U2HMessages = new U2HMessages();
            // The same address range seeds the UnitParameters object that the H2U factory later
            // casts back when it reads all parameters.
            H2UMessages = new H2UMessages(new UnitParameters(READ_ADDRESS_START, READ_ADDRESS_END));
        }
    }
}
