/*
 * Carries v7005 forward unchanged; the commands it accepts are the v6000 list plus TamperingUnit,
 * registered by the parent constructors.
 */
using SOLRINEX.Framework.Protocol.Unit.Interface.Exceptions;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.v6.Messages;
using SOLRINEX.Framework.Protocol.Unit.v6.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v6.Commands;
using SOLRINEX.Framework.Protocol.Unit.v6.v7005;

namespace SOLRINEX.Framework.Protocol.Unit.v6.v7006
{
    internal class U2HMessages : v7005.U2HMessages
    {
        #region Ctor
        internal U2HMessages(){}
        #endregion //Ctor
    }
}
