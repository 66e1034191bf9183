/*
 * Firmware 5515 set: inherits the v5509 parameters and appends one eco anticipation threshold, the
 * only change at this level besides the version number.
 */
using SOLRINEX.Framework.Protocol.Unit.v5.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5515 {
    public class UnitParameters : v5.v5509.UnitParameters {
        internal UnitParameters(int iReadAddrStart, int iReadAddrEnd) : base(iReadAddrStart, iReadAddrEnd) {
            CurrentFirmwareVersion = 5515;
            AddParameter(UnitParameterFactory.Factory.EcoAnticipationThreshold);
        }
    }
}
