/*
 * Extends the 7010 U2H message set by one command, PostedSpeed, added after the base constructors
 * have registered their own.
 */
using SOLRINEX.Framework.Protocol.Unit.v6.Messages.U2H;
using v7010 = SOLRINEX.Framework.Protocol.Unit.v6.v7010;
namespace SOLRINEX.Framework.Protocol.Unit.v6.v7011
{
    class U2HMessages : v7010.U2HMessages
    {
        #region Constructors (1)

        internal U2HMessages()
        {
            AddCommand(Messages.U2HMessages.Messages.PostedSpeed);
        }

        #endregion Constructors
    }
}
