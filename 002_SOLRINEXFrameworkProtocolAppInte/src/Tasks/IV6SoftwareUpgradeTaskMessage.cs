/*
 * Declares two task contracts: a V6 software upgrade with a package version, and a Vsp update
 * carrying a profile version.
 */
using SOLRINEX.Framework.Protocol.App.Interface.Message;

namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Tasks
{
    public interface IV6SoftwareUpgradeTaskMessage : IBaseTaskMessage
    {
        int PackageVersion { get; set; }
    }

    public interface IVspUpdateTaskMessage : IBaseTaskMessage
    {
        int ProfileVersion { get; set; }
    }
}
