/*
 * Unit parameter set for firmware 5719: the v5712 set with its firmware version set to 5719.
 */
using SOLRINEX.Framework.Protocol.Unit.v5.v5712;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5719
{
    public class UnitParameters : v5712.UnitParameters
    {
        internal UnitParameters(int iReadAddrStart, int iReadAddrEnd)
            : base(iReadAddrStart, iReadAddrEnd)
        {
            CurrentFirmwareVersion = 5719;
        }
    }
}
