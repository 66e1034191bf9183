/*
 * Retires BuzzerFlag and registers entries from offset 313, directly after the v5349 byte at 312.
 * It also adds DebugFlag at the low offset 17 under the SpecialReadWriteAccess level.
 */
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Param;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5364
{
    public class UnitParameters : v5359.UnitParameters
    {
        internal UnitParameters(int iReadAddrStart, int iReadAddrEnd)
            : base(iReadAddrStart, iReadAddrEnd)
        {
            AddObsoleteParameter("BuzzerFlag");
            // Like GraphMode at 13 in v5359, this low-offset entry uses SpecialReadWriteAccess.
            AddParameter(new UnitParameterByte("DebugFlag", ParamsAddressStart + 17, true, ParameterSecurityLevel.SpecialReadWriteAccess));
            // The shorts at 313 and 315 take two offsets each, so the byte entries start at 317.
            AddParameter(new UnitParameterShort("RfidTimeWindowSize", ParamsAddressStart + 313, true, ParameterSecurityLevel.DistributorCanView));
            AddParameter(new UnitParameterShort("RfidMinReadRate", ParamsAddressStart + 315, true, ParameterSecurityLevel.DistributorCanView));
            AddParameter(new UnitParameterByte("DriverIdMethod", ParamsAddressStart + 317, true, ParameterSecurityLevel.DistributorCanView));
            AddParameter(new UnitParameterByte("RfidReaderInstalled", ParamsAddressStart + 318, true, ParameterSecurityLevel.DistributorCanView));
            // The short at 319 covers offsets 319 and 320, which puts the last byte at 321.
            AddParameter(new UnitParameterShort("IgnitionFloorValue", ParamsAddressStart + 319, true, ParameterSecurityLevel.DistributorCanView));
            AddParameter(new UnitParameterByte("CalibrationDiagnosticsEnabled", ParamsAddressStart + 321, true, ParameterSecurityLevel.DistributorCanView));
        }
    }
}
