using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;
using SOLRINEX.Framework.Protocol.Unit.v6.Parameters;
using v7009 = SOLRINEX.Framework.Protocol.Unit.v6.v7009;


namespace SOLRINEX.Framework.Protocol.Unit.v6.v7010
{
    public class MinorVersion : BaseMinorVersion
    {
        public const int FW_VERSION = 7010;

        private const string FW_FORMATED_VERSION = "7.0.1.0";

        private const int READ_ADDRESS_START = 0x50010000;
        /// <summary>
        /// The range ends at offset 0x8FE, three bytes past the 0x8FB end used by 7005 through
        /// 7008.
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
