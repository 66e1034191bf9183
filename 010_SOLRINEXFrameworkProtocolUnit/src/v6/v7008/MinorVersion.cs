using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v6.v7008
{
    public class MinorVersion : BaseMinorVersion
    {
        public const int FW_VERSION = 7008;

        private const string FW_FORMATED_VERSION = "7.0.0.8";

        private const int READ_ADDRESS_START = 0x50010000;
        /// <summary>
        /// The end address is the same as in 7005 through 7007.
        /// </summary>
        private const int READ_ADDRESS_END = 0x500108FB;

        #region Constructors (1)

        public MinorVersion() : base(FW_FORMATED_VERSION, FW_VERSION, new System.DateTime(2012, 11, 19), READ_ADDRESS_START, READ_ADDRESS_END)
        {
            //Init Parameters
            U2HMessages = new U2HMessages();
            H2UMessages = new H2UMessages(new UnitParameters(READ_ADDRESS_START, READ_ADDRESS_END));
        }

        #endregion Constructors
    }
}
