namespace SOLRINEX.Framework.Protocol.Unit.v5.v5505
{
    /// <summary>
    /// U2H Messages implementation R5505
    /// </summary>
    internal class U2HMessages : v5502.U2HMessages
    {
        /// <summary>
        /// Adds no commands of its own, so this version accepts exactly the message set inherited
        /// from v5502.
        /// </summary>
        internal U2HMessages()
        {

        }
    }
}
