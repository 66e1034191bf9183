using SOLRINEX.Framework.Protocol.Unit.Interface.Message;

namespace SOLRINEX.Framework.Protocol.Unit.Interface.Messages.H2U
{
    /// <summary>
    /// Read side of the v6 H2UDownloadLogsMessage.
    /// </summary>
    public interface IH2UDownloadLogsMessage : IBaseUnitMessage
    {
    }

    /// <summary>
    /// Read side of the v6 H2URestartInstallationMessage.
    /// </summary>
    public interface IH2URestartInstallationMessage : IBaseUnitMessage
    {
    }

    /// <summary>
    /// Read side of the v6 H2UUpgradeDisplayMessage.
    /// </summary>
    public interface IH2UUpgradeDisplayMessage : IBaseUnitMessage
    {
    }

    /// <summary>
    /// Write side of the v6 H2UInitDownloadMessage.
    /// </summary>
    public interface IH2UInitDownloadModifierMessage : IBaseUnitMessage
    {
        uint TargetUnitId { set; }
        string HostName { set; }
        ushort HostPort { set; }
        string User { set; }
        string HostPath { set; }
    }
}
