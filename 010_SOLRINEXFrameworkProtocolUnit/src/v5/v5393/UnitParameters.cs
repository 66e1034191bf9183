/*
 * Firmware 5393 set: extends v5389 with an auto-calibration switch and four suspect-state
 * standard-deviation parameters, three for on/off upper and lower values and one for timestamps.
 * Like the other levels, it only appends and removes nothing it inherits.
 */
using SOLRINEX.Framework.Protocol.Unit.v5.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5393 {
    public class UnitParameters : v5.v5389.UnitParameters {
        internal UnitParameters(int iReadAddrStart, int iReadAddrEnd) : base(iReadAddrStart, iReadAddrEnd) {
            CurrentFirmwareVersion = 5393;
            AddParameter(UnitParameterFactory.Factory.AutoCalibrationEnabled);
            AddParameter(UnitParameterFactory.Factory.SuspectOnOffUpperValStandardDeviation);
            AddParameter(UnitParameterFactory.Factory.SuspectOnOnLowerValStandardDeviation);
            AddParameter(UnitParameterFactory.Factory.SuspectOffUpperValStandardDeviation);
            AddParameter(UnitParameterFactory.Factory.SuspectOffTimestampStandardDeviation);
        }
    }
}
