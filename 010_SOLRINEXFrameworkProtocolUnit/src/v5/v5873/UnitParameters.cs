using SOLRINEX.Framework.Protocol.Unit.v5.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5873
{
    /// <summary>
    /// Holds all of the <code>UnitParameters</code> associated with the firmware revision 5.8.7.3.
    /// </summary>
    class UnitParameters : v5870.UnitParameters
    {
        internal UnitParameters(int iReadAddrStart, int iReadAddrEnd)
            : base(iReadAddrStart, iReadAddrEnd)
        {
            CurrentFirmwareVersion = 5873;

            //5.8.7.3
            AddParameter(UnitParameterFactory.Factory.LandmarksDBVersion);
        }//constructor
    }//class UnitParameters
}//namespace SOLRINEX.Framework.Protocol.Unit.v5.v5873
