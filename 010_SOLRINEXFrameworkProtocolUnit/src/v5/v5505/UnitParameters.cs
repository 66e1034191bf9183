/*
 * Firmware 5505 set: adds three parameters named CSQValue1 to CSQValue3 after the v5502 ones,
 * registered in numeric order, each a separate factory entry.
 */
using SOLRINEX.Framework.Protocol.Unit.v5.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5505 {
    public class UnitParameters : v5.v5502.UnitParameters {
        internal UnitParameters(int iReadAddrStart, int iReadAddrEnd) : base(iReadAddrStart, iReadAddrEnd) {
            CurrentFirmwareVersion = 5505;
            AddParameter(UnitParameterFactory.Factory.CSQValue1);
            AddParameter(UnitParameterFactory.Factory.CSQValue2);
            AddParameter(UnitParameterFactory.Factory.CSQValue3);
        }
    }
}
