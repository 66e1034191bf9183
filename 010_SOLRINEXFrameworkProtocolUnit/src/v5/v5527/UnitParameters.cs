/*
 * Firmware 5527 reuses the v5518 parameter set unchanged; only the version number differs.
 */
namespace SOLRINEX.Framework.Protocol.Unit.v5.v5527 {
    public class UnitParameters : v5.v5518.UnitParameters {
        internal UnitParameters(int iReadAddrStart, int iReadAddrEnd) : base(iReadAddrStart, iReadAddrEnd) {
            CurrentFirmwareVersion = 5527;
        }
    }
}
