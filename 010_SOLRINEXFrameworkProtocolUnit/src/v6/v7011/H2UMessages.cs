/*
 * The internal H2UMessages for 7011 adds nothing; its constructor hands the unit parameters to the
 * 7010 class, which passes them on to v7009.
 */
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;
using v7010 = SOLRINEX.Framework.Protocol.Unit.v6.v7010;
namespace SOLRINEX.Framework.Protocol.Unit.v6.v7011
{
    class H2UMessages : v7010.H2UMessages
    {
        #region Constructors (1)

        internal H2UMessages(IUnitParameters unitParameters) : base(unitParameters)
        {
        }

        #endregion Constructors
    }
}
