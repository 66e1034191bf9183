namespace SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H
{
    /// <summary>
    /// Outcome a unit reports for a flash write, carried in the write acknowledgement's checksum
    /// status byte; NoError goes with an ACK, any other value with a NACK.
    /// </summary>
    public enum U2HWriteAckError : byte
    {
        NoError = 0
    }
}
