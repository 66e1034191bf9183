/*
 * Retires two names and registers four entries. One of them uses the SpecialReadWriteAccess level
 * instead of DistributorCanView.
 */
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Param;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5359
{
    public class UnitParameters : v5349.UnitParameters
    {
        internal UnitParameters(int iReadAddrStart, int iReadAddrEnd)
            : base(iReadAddrStart, iReadAddrEnd)
        {
            AddObsoleteParameter("XSlopBiasRange");
            AddObsoleteParameter("SystemMode");
            AddParameter(new UnitParameterByte("GraphMode", ParamsAddressStart + 13, true, ParameterSecurityLevel.SpecialReadWriteAccess));
            // This uses the same offset 237 as XSlopBiasRange, retired above, so the byte is
            // registered again under a new name.
            AddParameter(new UnitParameterByte("AccXSlopBiasRange", ParamsAddressStart + 237, true, ParameterSecurityLevel.DistributorCanView));
            // Ints at 298 and 302 fill offsets 298 to 305, ending just before the v5349 bytes at
            // 306.
            AddParameter(new UnitParameterInt("IgnitionDongleCompensationState", ParamsAddressStart + 298, true, ParameterSecurityLevel.DistributorCanView));
            AddParameter(new UnitParameterInt("IgnitionDongleDeviationValue", ParamsAddressStart + 302, true, ParameterSecurityLevel.DistributorCanView));
        }
    }
}
