/*
 * Firmware 5650 keeps the v5642 parameters and conversion override, changing only the version.
 */
namespace SOLRINEX.Framework.Protocol.Unit.v5.v5650 {
    public class UnitParameters : v5.v5642.UnitParameters {
        internal UnitParameters(int iReadAddrStart, int iReadAddrEnd) : base(iReadAddrStart, iReadAddrEnd) {
            CurrentFirmwareVersion = 5650;
        }
    }
}
