namespace SOLRINEX.Framework.Protocol.Unit.v5.v5505
{
    /// <summary>
    /// U2H Messages implementation R5505: no new unit-to-host messages.
    /// </summary>
    internal class U2HMessages : v5502.U2HMessages
    {
        /// <summary>
        /// Adds no commands of its own, so this version accepts exactly the message set inherited
        /// from v5502.
        /// </summary>
        internal U2HMessages()
            : base()
        {
            // All commands that are active for given version must be added here.
        }
    }
}
