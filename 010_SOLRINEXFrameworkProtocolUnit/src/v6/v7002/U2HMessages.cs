/*
 * Adds nothing to its v6000 parent: the empty constructor runs the parent's registrations, so this
 * version handles exactly the same unit-to-host messages.
 */
using SOLRINEX.Framework.Protocol.Unit.Interface.Exceptions;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.v6.Messages;
using SOLRINEX.Framework.Protocol.Unit.v6.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v6.Commands;
using SOLRINEX.Framework.Protocol.Unit.v6.v6000;

namespace SOLRINEX.Framework.Protocol.Unit.v6.v7002
{
    internal class U2HMessages : v6000.U2HMessages
    {
        #region Ctor
        internal U2HMessages(){}
        #endregion //Ctor
    }
}
