/*
 * Firmware 5654 set: extends v5650 with three Me-prefixed parameters, an installed flag and a
 * first headway threshold and grace value, appended after all earlier ones.
 */
using SOLRINEX.Framework.Protocol.Unit.v5.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5654 {
    public class UnitParameters : v5.v5650.UnitParameters {
        internal UnitParameters(int iReadAddrStart, int iReadAddrEnd) : base(iReadAddrStart, iReadAddrEnd) {
            CurrentFirmwareVersion = 5654;
            AddParameter(UnitParameterFactory.Factory.MeDeviceInstalled);
            AddParameter(UnitParameterFactory.Factory.MeHeadwayThreshold1);
            AddParameter(UnitParameterFactory.Factory.MeHeadwayGrace1);
        }
    }
}
