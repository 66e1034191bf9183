namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto
{
    /// <summary>
    /// Kind of speed limit a posted speed event was measured against, as the unit reports it in one
    /// byte.
    /// </summary>
    public enum SpeedLimitType : byte
    {
        /// <summary>
        /// No kind reported (XML needs a name for the default value).
        /// </summary>
        Unknown = 0
    }
}
