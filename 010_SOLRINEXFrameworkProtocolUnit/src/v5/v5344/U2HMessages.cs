namespace SOLRINEX.Framework.Protocol.Unit.v5.v5344
{
    internal class U2HMessages : v5342.U2HMessages
    {
        internal U2HMessages()
        {
        }
    }
}
