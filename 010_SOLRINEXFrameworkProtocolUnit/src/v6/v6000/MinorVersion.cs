using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v6.v6000
{
    public class MinorVersion : BaseMinorVersion
    {
        public const int FW_VERSION = 6000;

        private const string FW_FORMATED_VERSION = "6.0.0.0";

        private const int READ_ADDRESS_START = 0x50010000;
        /// <summary>
        /// The range ends at offset 0x7D4 past READ_ADDRESS_START.
        /// </summary>
        private const int READ_ADDRESS_END = 0x500107D4;

        #region Constructors (1)

        public MinorVersion() : base(FW_FORMATED_VERSION, FW_VERSION, new System.DateTime(2011, 1, 1), READ_ADDRESS_START, READ_ADDRESS_END)
        {
            //Init Parameters
            U2HMessages = new U2HMessages();
            // UnitParameters gets the same start and end that the base constructor received.
            H2UMessages = new H2UMessages(new UnitParameters(READ_ADDRESS_START, READ_ADDRESS_END));
        }

        #endregion Constructors
    }
}
