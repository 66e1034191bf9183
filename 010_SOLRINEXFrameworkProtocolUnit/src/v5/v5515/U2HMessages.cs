namespace SOLRINEX.Framework.Protocol.Unit.v5.v5515
{
    /// <summary>
    /// u2h message impl.
    /// </summary>
    internal class U2HMessages : v5509.U2HMessages
    {
        /// <summary>
        /// Keeps the v5509 message set; the base constructor runs first and registers all inherited
        /// commands.
        /// </summary>
        internal U2HMessages()
        {
                
        }
    }
}
