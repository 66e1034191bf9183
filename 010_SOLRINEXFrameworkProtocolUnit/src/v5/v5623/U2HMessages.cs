namespace SOLRINEX.Framework.Protocol.Unit.v5.v5623
{
    /// <summary>
    /// U2h messages impl
    /// </summary>
    internal class U2HMessages : v5612.U2HMessages
    {
        /// <summary>
        /// Inherits the full v5612 message set without change.
        /// </summary>
        internal U2HMessages()
        {
                
        }
    }
}
