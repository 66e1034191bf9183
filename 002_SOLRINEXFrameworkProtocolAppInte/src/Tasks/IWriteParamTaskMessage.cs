/*
 * Parameter-write task: a name, an untyped object value that readers must cast, and a
 * ReloadFromFlash flag.
 */
using SOLRINEX.Framework.Protocol.App.Interface.Message;

namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Tasks
{
    public interface IWriteParamTaskMessage : IBaseTaskMessage
    {
        string ParamName { get; set; }
        object Value { get; set; }
        bool ReloadFromFlash { get; set; }
    }
}
