/*
 * Firmware 5395 set: after the v5393 parameters it adds a minimum sample count for learning the on
 * voltage and a minimum and maximum eco speed pair.
 */
using SOLRINEX.Framework.Protocol.Unit.v5.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5395 {
    public class UnitParameters : v5.v5393.UnitParameters {
        internal UnitParameters(int iReadAddrStart, int iReadAddrEnd) : base(iReadAddrStart, iReadAddrEnd) {
            CurrentFirmwareVersion = 5395;
            AddParameter(UnitParameterFactory.Factory.MinRequiredSamplesToLearnVoltageOn);
            AddParameter(UnitParameterFactory.Factory.EcoSpeedMin);
            AddParameter(UnitParameterFactory.Factory.EcoSpeedMax);
        }
    }
}
