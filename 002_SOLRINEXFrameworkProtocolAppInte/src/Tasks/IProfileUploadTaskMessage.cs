/*
 * Profile upload task: an int profile version plus a flag saying whether it is new.
 */
using SOLRINEX.Framework.Protocol.App.Interface.Message;

namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Tasks
{
    public interface IProfileUploadTaskMessage : IBaseTaskMessage
    {
        int ProfileVersion { get; set; }
        bool IsNewVersion { get; set; }
    }
}
