/*
 * Firmware 5425 set: the v5399 parameters plus one timing value, from session start to event
 * detection, added last.
 */
using SOLRINEX.Framework.Protocol.Unit.v5.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5425 {
    public class UnitParameters : v5.v5399.UnitParameters {
        internal UnitParameters(int iReadAddrStart, int iReadAddrEnd) : base(iReadAddrStart, iReadAddrEnd) {
            CurrentFirmwareVersion = 5425;
            AddParameter(UnitParameterFactory.Factory.TimeFromSessionStartToEventDetection);
        }
    }
}
