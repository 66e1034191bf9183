/*
 * Retires two names, then registers entries at offsets from ParamsAddressStart. Three shorts fill
 * offsets 254 to 259, between the 241 and 261 blocks that v5341 uses.
 */
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Param;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5348
{
    public class UnitParameters : v5347.UnitParameters
    {
        internal UnitParameters(int iReadAddrStart, int iReadAddrEnd)
            : base(iReadAddrStart, iReadAddrEnd)
        {
            // AccVarShape, which v5341 added at offset 241, is retired here.
            AddObsoleteParameter("SvrDriverStatus");
            AddObsoleteParameter("AccVarShape");
            // The shorts step by two: 254, 256 and 258.
            AddParameter(new UnitParameterShort("ProfileVersion", ParamsAddressStart + 254, true, ParameterSecurityLevel.DistributorCanView));
            AddParameter(new UnitParameterShort("DurationBetweenTrips", ParamsAddressStart + 256, true, ParameterSecurityLevel.DistributorCanView));
            AddParameter(new UnitParameterShort("TripSeperatorStartTime", ParamsAddressStart + 258, true, ParameterSecurityLevel.DistributorCanView));
            // This line and the five after it repeat names, types and offsets that v5341 and v5346
            // already registered.
            AddParameter(new UnitParameterByte("IgnitionMode", ParamsAddressStart + 262, true, ParameterSecurityLevel.DistributorCanView));
            AddParameter(new UnitParameterInt("TypicalSensitivityFactor", ParamsAddressStart + 267, true, ParameterSecurityLevel.DistributorCanView));
            AddParameter(new UnitParameterInt("AccSampleCount", ParamsAddressStart + 271, true, ParameterSecurityLevel.DistributorCanView));
            AddParameter(new UnitParameterByte("SensitivityFactorEn", ParamsAddressStart + 275, true, ParameterSecurityLevel.DistributorCanView));
            AddParameter(new UnitParameterByte("PdTime2SleepWhileIgnitionOn", ParamsAddressStart + 293, true, ParameterSecurityLevel.DistributorCanView));
            AddParameter(new UnitParameterInt("HwVersionNumber", ParamsAddressStart + 294, true, ParameterSecurityLevel.DistributorCanView));
        }
    }
}
