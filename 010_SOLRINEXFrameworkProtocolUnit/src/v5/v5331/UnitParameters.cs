/*
 * Parameter table for this level that adds nothing, passing the read address range on to the v5100
 * table.
 */
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Param;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5331
{
    public class UnitParameters : v5100.UnitParameters
    {
        internal UnitParameters(int iReadAddrStart, int iReadAddrEnd)
            : base(iReadAddrStart, iReadAddrEnd)
        {
        }
    }
}
