/*
 * Firmware 5518 set: the v5515 parameters plus ModemKeepPowerOnPd; the version is set after the
 * base call, so 5518 replaces 5515.
 */
using SOLRINEX.Framework.Protocol.Unit.v5.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5518 {
    public class UnitParameters : v5.v5515.UnitParameters {
        internal UnitParameters(int iReadAddrStart, int iReadAddrEnd) : base(iReadAddrStart, iReadAddrEnd) {
            CurrentFirmwareVersion = 5518;
            AddParameter(UnitParameterFactory.Factory.ModemKeepPowerOnPd);
        }
    }
}
