namespace SOLRINEX.Framework.Protocol.Unit.v5.v5375
{
    /// <summary>
    /// No new unit-to-host messages.
    /// </summary>
    class U2HMessages : v5371.U2HMessages
    {
        internal U2HMessages()
            : base()
        {
            // All commands that are active for given version must be added here.
        }
    }
}
