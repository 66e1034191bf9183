using SOLRINEX.Framework.Protocol.Unit.v5.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5783
{
    /// <summary>
    /// Holds all of the <code>UnitParameters</code> associated with the firmware revision 5.7.8.3.
    /// </summary>
    class UnitParameters : v5781.UnitParameters
    {
        internal UnitParameters(int iReadAddrStart, int iReadAddrEnd)
            : base(iReadAddrStart, iReadAddrEnd)
        {
            CurrentFirmwareVersion = 5783;

            //5.8.3.8
            AddParameter(UnitParameterFactory.Factory.AlwaysPlay360Voice);
        }//constructor
    }//class UnitParameters
}//namespace SOLRINEX.Framework.Protocol.Unit.v5.v5783
