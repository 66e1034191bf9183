/*
 * Task message for a driver keys upload, carrying a version number and a flag that says whether
 * that version is new.
 */
namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Tasks
{
    public interface IDriverKeysUploadTaskMessage : IBaseTaskMessage
    {
        int DriverKeysVersion { get; set; }
        bool IsNewVersion { get; set; }
    }
}
