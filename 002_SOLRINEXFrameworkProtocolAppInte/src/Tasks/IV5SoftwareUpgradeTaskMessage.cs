/*
 * V5 software upgrade task: an int package version and an IsHex flag for that package.
 */
using SOLRINEX.Framework.Protocol.App.Interface.Message;

namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Tasks
{
    public interface IV5SoftwareUpgradeTaskMessage : IBaseTaskMessage
    {
        int PackageVersion { get; set; }
        bool IsHex { get; set; }
    }
}
