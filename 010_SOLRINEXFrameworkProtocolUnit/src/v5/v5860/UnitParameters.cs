using SOLRINEX.Framework.Protocol.Unit.v5.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5860
{
    /// <summary>
    /// Holds all of the <code>UnitParameters</code> associated with the firmware revision 5.8.6.0.
    /// </summary>
    class UnitParameters : v5855.UnitParameters
    {
        internal UnitParameters(int iReadAddrStart, int iReadAddrEnd)
            : base(iReadAddrStart, iReadAddrEnd)
        {
            // Written after the base chain, so the last constructor in the chain decides the
            // version.
            CurrentFirmwareVersion = 5860;

            //5.8.6
            AddParameter(UnitParameterFactory.Factory.NodeKeepAliveInterval);
            AddParameter(UnitParameterFactory.Factory.DebugFeatureExtended);
            AddParameter(UnitParameterFactory.Factory.LandmarksAlertingSystemEnable);
            AddParameter(UnitParameterFactory.Factory.MinTimeBetweenLandmarkAlerts);
        }//constructor
    }//class UnitParameters
}//namespace SOLRINEX.Framework.Protocol.Unit.v5.v5860
