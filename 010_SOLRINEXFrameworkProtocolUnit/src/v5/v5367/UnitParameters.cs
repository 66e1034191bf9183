/*
 * Extends the v5364 set for firmware 5367: the base constructor runs first, so inherited
 * parameters are added before the graph mode timer and the GPS watchdog extra time.
 */
using SOLRINEX.Framework.Protocol.Unit.v5.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5367 {
    public class UnitParameters : v5.v5364.UnitParameters {
        internal UnitParameters(int iReadAddrStart, int iReadAddrEnd) : base(iReadAddrStart, iReadAddrEnd) {
            CurrentFirmwareVersion = 5367;
            AddParameter(UnitParameterFactory.Factory.GraphModeTimer);
            AddParameter(UnitParameterFactory.Factory.GpsNoSatellitesWatchdogExtraTime);
        }
    }
}
