namespace SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H
{
    /// <summary>
    /// Write side of the v6 U2HCalibAckMessage.
    /// </summary>
    public interface IU2HCalibAckMessageModifier : IU2HMessage
    {
        ushort XBias { set; }
        ushort YBias { set; }
        ushort ZBias { set; }
    }
}
