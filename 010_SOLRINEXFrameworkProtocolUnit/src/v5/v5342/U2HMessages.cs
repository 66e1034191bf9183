namespace SOLRINEX.Framework.Protocol.Unit.v5.v5342
{
    internal class U2HMessages : v5341.U2HMessages
    {
        internal U2HMessages()
        {
        }
    }
}
