/*
 * The internal H2UMessages for 7010 adds nothing of its own; its constructor passes the unit
 * parameters straight to the v7009 class.
 */
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;
using v7009 = SOLRINEX.Framework.Protocol.Unit.v6.v7009;
namespace SOLRINEX.Framework.Protocol.Unit.v6.v7010
{
    class H2UMessages : v7009.H2UMessages
    {
        #region Constructors (1)

        internal H2UMessages(IUnitParameters unitParameters) : base(unitParameters)
        {
        }

        #endregion Constructors
    }
}
