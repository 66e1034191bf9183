using SOLRINEX.Framework.Protocol.Unit.v4.Messages;

namespace SOLRINEX.Framework.Protocol.Unit.v4
{
    /// <summary>
    /// Singleton that groups the v4 message tables for both directions; the private constructor
    /// forces use of the static Messages instance.
    /// </summary>
    public class MajorVersionMessages
    {
        public readonly H2UMessages H2U = H2UMessages.Messages;
        public readonly U2HMessages U2H = U2HMessages.Messages;

        private MajorVersionMessages()
        {
        }

        public static readonly MajorVersionMessages Messages = new MajorVersionMessages();
    }
}
