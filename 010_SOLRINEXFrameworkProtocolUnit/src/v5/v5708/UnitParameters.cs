/*
 * Extends the 5696 parameter list with the HDOP and satellite-count limits for speed, and marks it
 * as firmware 5708.
 */
using SOLRINEX.Framework.Protocol.Unit.v5.v5696;
using SOLRINEX.Framework.Protocol.Unit.v5.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5708
{
    public class UnitParameters : v5696.UnitParameters
    {
        internal UnitParameters(int iReadAddrStart, int iReadAddrEnd)
            : base(iReadAddrStart, iReadAddrEnd)
        {
            // This runs after all base constructors, so 5708 is the number the finished list
            // keeps.
            CurrentFirmwareVersion = v5708.MinorVersion.FW_VERSION;

            AddParameter(UnitParameterFactory.Factory.MaximumHdopForSpeed);
            AddParameter(UnitParameterFactory.Factory.MinimumSatellitesForSpeed);
        }
    }
}
