/*
 * Firmware 5399 set: inherits the v5397 parameters and, after the base constructor finishes, adds
 * one, the wakeup-from-ignition-off setting.
 */
using SOLRINEX.Framework.Protocol.Unit.v5.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5399 {
    public class UnitParameters : v5.v5397.UnitParameters {
        internal UnitParameters(int iReadAddrStart, int iReadAddrEnd) : base(iReadAddrStart, iReadAddrEnd) {
            CurrentFirmwareVersion = 5399;
            AddParameter(UnitParameterFactory.Factory.WakeupFromIgnitionOff);
        }
    }
}
