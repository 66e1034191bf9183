/*
 * Inherits v7003 unchanged, so it accepts the v6000 commands plus TamperingUnit; the empty
 * constructor only chains to the parent's registrations.
 */
using SOLRINEX.Framework.Protocol.Unit.Interface.Exceptions;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.v6.Messages;
using SOLRINEX.Framework.Protocol.Unit.v6.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v6.Commands;
using SOLRINEX.Framework.Protocol.Unit.v6.v7003;

namespace SOLRINEX.Framework.Protocol.Unit.v6.v7004
{
    internal class U2HMessages : v7003.U2HMessages
    {
        #region Ctor
        internal U2HMessages(){}
        #endregion //Ctor
    }
}
