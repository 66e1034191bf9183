using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;
using v7010 = SOLRINEX.Framework.Protocol.Unit.v6.v7010;
using v7011 = SOLRINEX.Framework.Protocol.Unit.v6.v7011;


namespace SOLRINEX.Framework.Protocol.Unit.v6.v7011
{

    public class MinorVersion : BaseMinorVersion
    {
        public const int FW_VERSION = 7011;
        private const string FW_FORMATED_VERSION = "7.0.1.1";

        private const int READ_ADDRESS_START = 0x50010000;
        /// <summary>
        /// The end is unchanged from 7010, so 7011 adds parameters without widening the read range.
        /// </summary>
        private const int READ_ADDRESS_END = 0x500108FE;

        #region Constructors (1)

        public MinorVersion()
            : base(FW_FORMATED_VERSION, FW_VERSION, new System.DateTime(2013, 2, 8), READ_ADDRESS_START, READ_ADDRESS_END)
        {
            //Init Parameters
            U2HMessages = new U2HMessages();
            H2UMessages = new H2UMessages(new UnitParameters(READ_ADDRESS_START, READ_ADDRESS_END));
        }

        #endregion Constructors
    }
}
