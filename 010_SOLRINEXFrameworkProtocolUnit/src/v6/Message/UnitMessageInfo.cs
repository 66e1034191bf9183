using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Factory;
using SOLRINEX.Framework.Protocol.Unit.Message;

namespace SOLRINEX.Framework.Protocol.Unit.v6.Message
{
    /// <summary>
    /// Binds every message info built here to major version V6.
    /// </summary>
    public class UnitMessageInfo : BaseUnitMessageInfo
    {
        public UnitMessageInfo(IBaseUnitCommand cmd)
            : base(MajorVersionType.V6, cmd)
        {
        }
    }
}
