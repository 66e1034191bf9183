using SOLRINEX.Framework.Protocol.Unit.v5.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5855
{
    /// <summary>
    /// Holds all of the <code>UnitParameters</code> associated with the firmware revision 5.8.5.5.
    /// </summary>
    class UnitParameters : Unit.v5.v5844.UnitParameters
    {
        /// <summary>
        /// The base constructor runs first and adds the inherited parameters, so the ones added
        /// here come after them in the list.
        /// </summary>
        internal UnitParameters(int iReadAddrStart, int iReadAddrEnd)
            : base(iReadAddrStart, iReadAddrEnd)
        {
            // Set after the base constructor, so this value replaces the one each ancestor wrote.
            CurrentFirmwareVersion = 5855;

            AddParameter(UnitParameterFactory.Factory.ExtWatchDogTimeout);
            AddParameter(UnitParameterFactory.Factory.ExtWatchDogResetFrequency);
            AddParameter(UnitParameterFactory.Factory.StartInhibitFailSafeEnable);
            AddParameter(UnitParameterFactory.Factory.HostStatusTestInterval);
		}//constructor
    }//class UnitParameters
}//namespace SOLRINEX.Framework.Protocol.Unit.v5.v5855
