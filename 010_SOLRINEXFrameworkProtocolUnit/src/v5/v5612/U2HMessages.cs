namespace SOLRINEX.Framework.Protocol.Unit.v5.v5612
{
    /// <summary>
    /// u2h messages impl.
    /// </summary>
    internal class U2HMessages : v5607.U2HMessages
    {
        /// <summary>
        /// Inherits the full v5607 message set without change.
        /// </summary>
        internal U2HMessages()
        {
                
        }
    }
}
