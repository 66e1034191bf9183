using SOLRINEX.Framework.Protocol.Unit.v5.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5817
{
    /// <summary>
    /// Holds all of the <code>UnitParameters</code> associated with the firmware revision 5.8.1.7
    /// </summary>
    class UnitParameters : v5788.UnitParameters
    {
        internal UnitParameters(int iReadAddrStart, int iReadAddrEnd)
            : base(iReadAddrStart, iReadAddrEnd)
        {
            CurrentFirmwareVersion = 5817;

            //5.8.1.7
            AddParameter(UnitParameterFactory.Factory.EnableBeidouGpsConstellation);
            AddParameter(UnitParameterFactory.Factory.GpsBroadcastMode);
        }//constructor
    }//class UnitParameters
}//namespace SOLRINEX.Framework.Protocol.Unit.v5.v5817
