using SOLRINEX.Framework.Protocol.Unit.v5.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5749
{
    /// <summary>
    /// Holds all of the <code>UnitParameters</code> associated with the firmware revision 5.7.4.9
    /// </summary>
    class UnitParameters : SOLRINEX.Framework.Protocol.Unit.v5.v5732.UnitParameters
    {
        internal UnitParameters(int iReadAddrStart, int iReadAddrEnd)
            : base(iReadAddrStart, iReadAddrEnd)
        {
            CurrentFirmwareVersion = 5749;
            AddParameter(UnitParameterFactory.Factory.Acc3dSensorEnabled);
            AddParameter(UnitParameterFactory.Factory.Acc3dEventsForBearingCalib);
        }//constructor
    }//class UnitParameters
}//namespace SOLRINEX.Framework.Protocol.Unit.v5.v5749
