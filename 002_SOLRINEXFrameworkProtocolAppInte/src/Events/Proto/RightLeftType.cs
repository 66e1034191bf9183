namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto
{
    /// <summary>
    /// Side of a lane departure, one byte: 0 and 1 are the two sides, 2 stands for none (the
    /// values of Central's LaneDirection).
    /// </summary>
    public enum RightLeftType : byte
    {
        Left = 0,
        Right = 1,
        None = 2
    }
}
