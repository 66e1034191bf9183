namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto
{
    /// <summary>
    /// Hardware version of the device that sent a unit session event, as the unit reports it.
    /// </summary>
    public enum DeviceVersions
    {
        /// <summary>
        /// No version reported (XML needs a name for the default value).
        /// </summary>
        Unknown = 0
    }
}
