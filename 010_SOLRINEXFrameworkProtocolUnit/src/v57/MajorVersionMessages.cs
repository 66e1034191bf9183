using SOLRINEX.Framework.Protocol.Unit.v57.Messages;

namespace SOLRINEX.Framework.Protocol.Unit.v57
{
    /// <summary>
    /// A singleton to enable access to the host-to-unit and unit-to-host messages of this major version.
    /// </summary>
    public class MajorVersionMessages
    {
        /// <summary>
        /// Both fields read the message singletons at construction, so those must be initialised
        /// before this class's own singleton is built.
        /// </summary>
        public readonly H2UMessages H2U = H2UMessages.Messages;
        public readonly U2HMessages U2H = U2HMessages.Messages;

        public static readonly MajorVersionMessages Messages = new MajorVersionMessages();

        private MajorVersionMessages()
        {
        }
    }
}
