/*
 * Base for a release's unit-to-host message tables: direction is fixed to U2H with a 1024-byte
 * maximum message size, and commands found by id come back as U2H commands.
 */
using SOLRINEX.Framework.Protocol.Unit.Interface.Factory;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;

namespace SOLRINEX.Framework.Protocol.Unit.Messages
{
    public abstract class BaseU2HMessages : BaseDirectedMessages, IU2HMessages
    {
        #region Object Lifecycle


        protected BaseU2HMessages(MajorVersionType majorVersionType)
            : base(majorVersionType, MessageDirection.U2H, 1024)
        {

        }

        #endregion //Object Lifecycle

        public abstract uint ExtractUnitId(byte[] buffer);

        /// <summary>
        /// Message counter of the protocols that number their messages (v5.7); 0 elsewhere.
        /// </summary>
        public virtual byte ExtractMsgCounter(byte[] buffer)
        {
            // Releases that number their messages override this.
            return 0;
        }

        public IU2HCommand CommandById(byte cmdId)
        {
            // An id missing from the table gives null, since casting null succeeds.
            return (IU2HCommand)this[cmdId];
        }
    }

}
