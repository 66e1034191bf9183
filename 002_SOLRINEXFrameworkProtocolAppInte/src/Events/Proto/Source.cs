namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto
{
    /// <summary>
    /// Where a unit session event was detected; ECM data always comes from the engine computer.
    /// None is the value of data that names no source (XML needs a name for it).
    /// </summary>
    public enum Source : byte
    {
        None = 0,
        ECM = 1
    }
}
