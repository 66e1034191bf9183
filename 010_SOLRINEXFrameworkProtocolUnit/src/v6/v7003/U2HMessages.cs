/*
 * Extends v7002 by one registration, so frames carrying the TamperingUnit command id now pass
 * GetMessageByBuffer's registry check.
 */
using SOLRINEX.Framework.Protocol.Unit.Interface.Exceptions;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.v6.Messages;
using SOLRINEX.Framework.Protocol.Unit.v6.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v6.Commands;
using SOLRINEX.Framework.Protocol.Unit.v6.v7002;

namespace SOLRINEX.Framework.Protocol.Unit.v6.v7003
{
    internal class U2HMessages : v7002.U2HMessages
    {
        #region Ctor
        internal U2HMessages()
        {
            // Runs after the inherited registrations; no new dispatch branch is needed because the
            // v6000 chain already builds TamperingUnit messages.
            AddCommand(Protocol.Unit.v6.Messages.U2HMessages.Messages.TamperingUnit);
        }
        #endregion //Ctor
    }
}
