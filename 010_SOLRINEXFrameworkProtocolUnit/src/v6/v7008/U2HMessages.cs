/*
 * Inherits v7007 as it stands; a command to be accepted from this version on would need its own
 * AddCommand call in this constructor.
 */
using SOLRINEX.Framework.Protocol.Unit.Interface.Exceptions;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.v6.Messages;
using SOLRINEX.Framework.Protocol.Unit.v6.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v6.Commands;
using SOLRINEX.Framework.Protocol.Unit.v6.v7007;

namespace SOLRINEX.Framework.Protocol.Unit.v6.v7008
{
    internal class U2HMessages : v7007.U2HMessages
    {
        #region Ctor
        internal U2HMessages(){}
        #endregion //Ctor

    }
}
