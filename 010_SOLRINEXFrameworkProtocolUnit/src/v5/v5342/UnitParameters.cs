using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Param;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5342
{
    public class UnitParameters : v5341.UnitParameters
    {
        internal UnitParameters(int iReadAddrStart, int iReadAddrEnd)
            : base(iReadAddrStart, iReadAddrEnd)
        {
        }
    }
}
