/*
 * Firmware 5607 keeps the v5540 parameter set unchanged and only raises the version number.
 */
namespace SOLRINEX.Framework.Protocol.Unit.v5.v5607 {
    public class UnitParameters : v5.v5540.UnitParameters {
        internal UnitParameters(int iReadAddrStart, int iReadAddrEnd) : base(iReadAddrStart, iReadAddrEnd) {
            CurrentFirmwareVersion = 5607;
        }
    }
}
