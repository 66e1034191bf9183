/*
 * An empty internal subclass, so 7010 keeps the v7009 U2H message set as is.
 */
using v7009 = SOLRINEX.Framework.Protocol.Unit.v6.v7009;
namespace SOLRINEX.Framework.Protocol.Unit.v6.v7010
{
    class U2HMessages : v7009.U2HMessages
    {
        #region Constructors (1)

        internal U2HMessages()
        {
        }

        #endregion Constructors
    }
}
