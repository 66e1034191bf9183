/*
 * Firmware 5371 set: inherits the v5370 parameters, then adds the ignition ceiling and
 * X-acceleration wake; the later levels here derive from this class.
 */
using SOLRINEX.Framework.Protocol.Unit.v5.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5371 {
    public class UnitParameters : v5.v5370.UnitParameters {
        internal UnitParameters(int iReadAddrStart, int iReadAddrEnd) : base(iReadAddrStart, iReadAddrEnd) {
            CurrentFirmwareVersion = 5371;
            AddParameter(UnitParameterFactory.Factory.IgnitionCeiling);
            AddParameter(UnitParameterFactory.Factory.WakeFromXAcceleration);
        }
    }
}
