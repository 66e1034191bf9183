/*
 * Task message for an alert zones upload, carrying a version number and a flag that says whether
 * that version is new.
 */
namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Tasks
{
    public interface IAlertZonesUploadTaskMessage : IBaseTaskMessage
    {
        int AlertZonesVersion { get; set; }
        bool IsNewVersion { get; set; }
    }
}
