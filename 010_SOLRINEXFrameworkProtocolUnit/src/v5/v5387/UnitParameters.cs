/*
 * Firmware 5387 set: after the v5381 parameters it passes the power-down polling period to
 * AddObsoleteParameter, then adds the debug feature and the parking-mode GPS flag as regular
 * parameters.
 */
using SOLRINEX.Framework.Protocol.Unit.v5.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5387 {
    public class UnitParameters : v5.v5381.UnitParameters {
        internal UnitParameters(int iReadAddrStart, int iReadAddrEnd) : base(iReadAddrStart, iReadAddrEnd) {
            CurrentFirmwareVersion = 5387;
            AddObsoleteParameter(UnitParameterFactory.Factory.PowerDownPollingPeriod);
            AddParameter(UnitParameterFactory.Factory.DebugFeature);
            AddParameter(UnitParameterFactory.Factory.ParkingModeGpsFlag);
        }
    }
}
