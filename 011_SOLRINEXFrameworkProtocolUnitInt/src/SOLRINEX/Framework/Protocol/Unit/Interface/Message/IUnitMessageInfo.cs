using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;

namespace SOLRINEX.Framework.Protocol.Unit.Interface.Message
{
    /// <summary>
    /// Message info of a unit message: the type id and name plus the command it carries.
    /// </summary>
    public interface IUnitMessageInfo : IMessageInfo
    {
        IBaseUnitCommand Command { get; }
    }
}
