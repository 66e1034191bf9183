/*
 * Firmware 5642 set: the v5623 parameters and byte-conversion override, plus one Rf diagnostics
 * functions parameter.
 */
using SOLRINEX.Framework.Protocol.Unit.v5.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5642 {
    public class UnitParameters : v5.v5623.UnitParameters {
        internal UnitParameters(int iReadAddrStart, int iReadAddrEnd) : base(iReadAddrStart, iReadAddrEnd) {
            CurrentFirmwareVersion = 5642;
            AddParameter(UnitParameterFactory.Factory.RfFunctionsForDiagnostics);
        }
    }
}
