/*
 * Firmware 5397 set: appends calibration-on-demand scheduling and session start conditions to the
 * inherited v5395 parameters; later levels build on this one.
 */
using SOLRINEX.Framework.Protocol.Unit.v5.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5397 {
    public class UnitParameters : v5.v5395.UnitParameters {
        internal UnitParameters(int iReadAddrStart, int iReadAddrEnd) : base(iReadAddrStart, iReadAddrEnd) {
            CurrentFirmwareVersion = 5397;
            AddParameter(UnitParameterFactory.Factory.CalibrationOnDemandScheduling);
            AddParameter(UnitParameterFactory.Factory.StartSessionConditions);
        }
    }
}
