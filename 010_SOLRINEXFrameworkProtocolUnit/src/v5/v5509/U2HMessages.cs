namespace SOLRINEX.Framework.Protocol.Unit.v5.v5509
{
    /// <summary>
    /// u2h messages impl.
    /// </summary>
    internal class U2HMessages : v5506.U2HMessages
    {
        /// <summary>
        /// Nothing is registered here, so v5509 resolves every message through v5506 and its
        /// ancestors.
        /// </summary>
        internal U2HMessages()
        {
                
        }
    }
}
