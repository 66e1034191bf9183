using SOLRINEX.Framework.Protocol.Unit.Messages;

namespace SOLRINEX.Framework.Protocol.Unit.v4.v4472
{
    /// <summary>
    /// Adds nothing to the base; the read address range passes straight through.
    /// </summary>
    public class UnitParameters : BaseUnitParameters
    {
        internal UnitParameters(int iReadAddrStart, int iReadAddrEnd)
            : base(iReadAddrStart, iReadAddrEnd)
        {
        }
    }
}
