/*
 * Firmware 5502 set: the v5500 parameters plus a minimum speed to open a trip, appended after
 * them.
 */
using SOLRINEX.Framework.Protocol.Unit.v5.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5502 {
    public class UnitParameters : v5.v5500.UnitParameters {
        internal UnitParameters(int iReadAddrStart, int iReadAddrEnd) : base(iReadAddrStart, iReadAddrEnd) {
            CurrentFirmwareVersion = 5502;
            AddParameter(UnitParameterFactory.Factory.MinSpeedToOpenTrip);
        }
    }
}
