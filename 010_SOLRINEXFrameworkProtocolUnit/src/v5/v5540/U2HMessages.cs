namespace SOLRINEX.Framework.Protocol.Unit.v5.v5540
{
    /// <summary>
    /// u2h message impl.
    /// </summary>
    internal class U2HMessages : v5527.U2HMessages
    {
        /// <summary>
        /// Adds nothing; v5540 parses exactly what v5527 parses.
        /// </summary>
        internal U2HMessages()
        {
                
        }
    }
}
