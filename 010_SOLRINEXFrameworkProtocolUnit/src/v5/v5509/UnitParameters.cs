/*
 * Firmware 5509 set: extends v5506 with a minimum number of learning passes before ignition
 * detection and three distance parameters: a filter threshold, the calculation method and a rough
 * filter.
 */
using SOLRINEX.Framework.Protocol.Unit.v5.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5509 {
    public class UnitParameters : v5.v5506.UnitParameters {
        internal UnitParameters(int iReadAddrStart, int iReadAddrEnd) : base(iReadAddrStart, iReadAddrEnd) {
            CurrentFirmwareVersion = 5509;
            AddParameter(UnitParameterFactory.Factory.MinTimesToLearnBeforeIgnitionDetection);
            AddParameter(UnitParameterFactory.Factory.DistanceFilterThreshold);
            AddParameter(UnitParameterFactory.Factory.DistanceCalculationMethod);
            AddParameter(UnitParameterFactory.Factory.DistanceRoughFilter);
        }
    }
}
