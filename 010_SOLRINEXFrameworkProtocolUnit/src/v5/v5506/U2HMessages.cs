namespace SOLRINEX.Framework.Protocol.Unit.v5.v5506
{
    /// <summary>
    /// U2H Messages implementation
    /// </summary>
    internal class U2HMessages : v5505.U2HMessages
    {
        /// <summary>
        /// Empty constructor; the command table and factory methods are inherited unchanged from
        /// v5505.
        /// </summary>
        internal U2HMessages()
        {

        }
    }
}
