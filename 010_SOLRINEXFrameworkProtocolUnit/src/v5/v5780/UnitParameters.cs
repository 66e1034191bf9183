using SOLRINEX.Framework.Protocol.Unit.v5.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5780
{
    /// <summary>
    /// Holds all of the <code>UnitParameters</code> associated with the firmware revision 5.7.8.0.
    /// </summary>
    class UnitParameters : SOLRINEX.Framework.Protocol.Unit.v5.v5755.UnitParameters
    {
        internal UnitParameters(int iReadAddrStart, int iReadAddrEnd)
            : base(iReadAddrStart, iReadAddrEnd)
        {
            CurrentFirmwareVersion = 5780;
            AddParameter(UnitParameterFactory.Factory.VIN);
		}//constructor
    }//class UnitParameters
}//namespace SOLRINEX.Framework.Protocol.Unit.v5.v5780
