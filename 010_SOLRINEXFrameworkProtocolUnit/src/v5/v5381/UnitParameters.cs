/*
 * Firmware 5381 set: on top of v5377 it registers no new active parameters. Instead it passes
 * eight factory parameters, covering ignition on and off voltage levels, GPS minimum satellite
 * count and acceleration sensitivity and eigenvalue values, to AddObsoleteParameter rather than
 * AddParameter. Each later level chains to this constructor, so these calls run for them too.
 */
using SOLRINEX.Framework.Protocol.Unit.v5.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5381 {
    public class UnitParameters : v5.v5377.UnitParameters {
        internal UnitParameters(int iReadAddrStart, int iReadAddrEnd) : base(iReadAddrStart, iReadAddrEnd) {
            CurrentFirmwareVersion = 5381;
            AddObsoleteParameter(UnitParameterFactory.Factory.IgnitionOffVoltageLevel);
            AddObsoleteParameter(UnitParameterFactory.Factory.IgnitionOnVoltageLevel);
            AddObsoleteParameter(UnitParameterFactory.Factory.GpsMinSatNum);
            AddObsoleteParameter(UnitParameterFactory.Factory.TypicalSensitivityFactor);
            AddObsoleteParameter(UnitParameterFactory.Factory.AccSampleCount);
            AddObsoleteParameter(UnitParameterFactory.Factory.SensitivityFactorEn);
            AddObsoleteParameter(UnitParameterFactory.Factory.MaxEigenValueMult);
            AddObsoleteParameter(UnitParameterFactory.Factory.MaxEigenValueAdd);
        }
    }
}
