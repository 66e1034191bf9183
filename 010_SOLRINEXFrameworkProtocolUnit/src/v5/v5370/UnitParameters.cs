/*
 * Firmware 5370 set: v5367's parameters, then Y-acceleration wake and binary GPS use; because the
 * version is assigned after the base call, 5370 wins.
 */
using SOLRINEX.Framework.Protocol.Unit.v5.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5370 {
    public class UnitParameters : v5.v5367.UnitParameters {
        internal UnitParameters(int iReadAddrStart, int iReadAddrEnd) : base(iReadAddrStart, iReadAddrEnd) {
            CurrentFirmwareVersion = 5370;
            AddParameter(UnitParameterFactory.Factory.WakeFromYAcceleration);
            AddParameter(UnitParameterFactory.Factory.UseBinaryGps);
        }
    }
}
