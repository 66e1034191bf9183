/*
 * Retires AdUdFlag and adds seven byte entries at consecutive offsets 306 to 312, all at the
 * DistributorCanView level.
 */
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Param;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5349
{
    public class UnitParameters : v5348.UnitParameters
    {
        internal UnitParameters(int iReadAddrStart, int iReadAddrEnd)
            : base(iReadAddrStart, iReadAddrEnd)
        {
            AddObsoleteParameter("AdUdFlag");
            // Starting at 306 leaves offsets 298 to 305 free after HwVersionNumber ends at 297.
            // v5359 fills that gap with two Int entries.
            AddParameter(new UnitParameterByte("AccYSlopBiasEnabled", ParamsAddressStart + 306, true, ParameterSecurityLevel.DistributorCanView));
            AddParameter(new UnitParameterByte("AccYDeltaBetweenSamples", ParamsAddressStart + 307, true, ParameterSecurityLevel.DistributorCanView));
            AddParameter(new UnitParameterByte("AccYSlopBiasRange", ParamsAddressStart + 308, true, ParameterSecurityLevel.DistributorCanView));
            AddParameter(new UnitParameterByte("AccYDeltaFromMedian", ParamsAddressStart + 309, true, ParameterSecurityLevel.DistributorCanView));
            AddParameter(new UnitParameterByte("AccYCountBetweenTwoSamples", ParamsAddressStart + 310, true, ParameterSecurityLevel.DistributorCanView));
            AddParameter(new UnitParameterByte("AccYSmoothExpMult", ParamsAddressStart + 311, true, ParameterSecurityLevel.DistributorCanView));
            // AccXSlopBiasEnabled at 312 is the last offset this file uses, and v5364 continues at
            // 313.
            AddParameter(new UnitParameterByte("AccXSlopBiasEnabled", ParamsAddressStart + 312, true, ParameterSecurityLevel.DistributorCanView));
        }
    }
}
