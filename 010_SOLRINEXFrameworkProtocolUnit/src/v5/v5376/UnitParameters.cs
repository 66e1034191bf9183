/*
 * Firmware 5376 set: the v5375 parameters plus a power-down report threshold and a count of
 * filtered samples before reset, added after the inherited ones.
 */
using SOLRINEX.Framework.Protocol.Unit.v5.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5376 {
    public class UnitParameters : v5.v5375.UnitParameters {
        internal UnitParameters(int iReadAddrStart, int iReadAddrEnd) : base(iReadAddrStart, iReadAddrEnd) {
            CurrentFirmwareVersion = 5376;
            AddParameter(UnitParameterFactory.Factory.PowerDownReportThreshold);
            AddParameter(UnitParameterFactory.Factory.NumberOfFilteredSamplesBeforeReset);
        }
    }
}
