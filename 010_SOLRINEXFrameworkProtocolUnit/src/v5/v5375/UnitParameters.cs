/*
 * Firmware 5375 keeps the v5371 parameter set unchanged and only updates the version number.
 */
namespace SOLRINEX.Framework.Protocol.Unit.v5.v5375 {
    public class UnitParameters : v5.v5371.UnitParameters {
        internal UnitParameters(int iReadAddrStart, int iReadAddrEnd) : base(iReadAddrStart, iReadAddrEnd) {
            CurrentFirmwareVersion = 5375;
        }
    }
}
