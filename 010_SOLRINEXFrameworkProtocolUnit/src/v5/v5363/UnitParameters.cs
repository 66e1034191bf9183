/*
 * Builds the 5363 parameter set: the v5359 base constructor registers the older parameters first,
 * then this adds the ignition floor value.
 */
using SOLRINEX.Framework.Protocol.Unit.v5.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5363 {
    public class UnitParameters : v5.v5359.UnitParameters {
        internal UnitParameters(int iReadAddrStart, int iReadAddrEnd) : base(iReadAddrStart, iReadAddrEnd) {
            CurrentFirmwareVersion = 5363;
            AddParameter(UnitParameterFactory.Factory.IgnitionFloorValue);
        }
    }
}
