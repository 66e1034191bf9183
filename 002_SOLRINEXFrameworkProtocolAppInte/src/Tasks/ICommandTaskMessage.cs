/*
 * Task carrying a UnitCommand flag set, so several commands can be combined in one task.
 */
using SOLRINEX.Framework.Protocol.App.Interface.Message;

namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Tasks
{
    public interface ICommandTaskMessage : IBaseTaskMessage
    {
        UnitCommand UnitCommand { get; set; }
    }
}
