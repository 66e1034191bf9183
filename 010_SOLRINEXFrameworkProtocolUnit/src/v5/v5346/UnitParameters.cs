/*
 * Adds a byte at 293 and an Int at 294, directly after the v5344 shorts that end at 292. The Int
 * covers offsets 294 to 297.
 */
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Param;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5346
{
    public class UnitParameters : v5345.UnitParameters
    {
        internal UnitParameters(int iReadAddrStart, int iReadAddrEnd)
            : base(iReadAddrStart, iReadAddrEnd)
        {
            AddParameter(new UnitParameterByte("PdTime2SleepWhileIgnitionOn", ParamsAddressStart + 293, true, ParameterSecurityLevel.DistributorCanView));
            AddParameter(new UnitParameterInt("HwVersionNumber", ParamsAddressStart + 294, true, ParameterSecurityLevel.DistributorCanView));
        }
    }
}
