/*
 * Appends entries from offset 276 onward, directly after the SensitivityFactorEn byte that v5341
 * placed at 275. All of them use the DistributorCanView level.
 */
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Param;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5344
{
    public class UnitParameters : v5342.UnitParameters
    {
        internal UnitParameters(int iReadAddrStart, int iReadAddrEnd)
            : base(iReadAddrStart, iReadAddrEnd)
        {
            AddParameter(new UnitParameterByte("SmoothExpMult", ParamsAddressStart + 276, true, ParameterSecurityLevel.DistributorCanView));
            // Each Int takes four offsets, 277 and then 281, so the byte entries resume at 285.
            AddParameter(new UnitParameterInt("MaxEigenValueMult", ParamsAddressStart + 277, true, ParameterSecurityLevel.DistributorCanView));
            AddParameter(new UnitParameterInt("MaxEigenValueAdd", ParamsAddressStart + 281, true, ParameterSecurityLevel.DistributorCanView));
            // Four byte entries at 285 to 288 carry the ignition on and off deltas.
            AddParameter(new UnitParameterByte("IgnitionOnDeltaV", ParamsAddressStart + 285, true, ParameterSecurityLevel.DistributorCanView));
            AddParameter(new UnitParameterByte("IgnitionOffDeltaV", ParamsAddressStart + 286, true, ParameterSecurityLevel.DistributorCanView));
            AddParameter(new UnitParameterByte("IgnitionOnDeltaT", ParamsAddressStart + 287, true, ParameterSecurityLevel.DistributorCanView));
            AddParameter(new UnitParameterByte("IgnitionOffDeltaT", ParamsAddressStart + 288, true, ParameterSecurityLevel.DistributorCanView));
            // Short entries step by two, 289 and then 291, so the block ends at 292 and leaves 293
            // free for the next level.
            AddParameter(new UnitParameterShort("IgnitionOnCheckpointAmount", ParamsAddressStart + 289, true, ParameterSecurityLevel.DistributorCanView));
            AddParameter(new UnitParameterShort("IgnitionOffCheckpointAmount", ParamsAddressStart + 291, true, ParameterSecurityLevel.DistributorCanView));
        }
    }
}
