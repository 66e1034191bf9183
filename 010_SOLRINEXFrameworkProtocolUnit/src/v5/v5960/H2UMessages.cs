/*
 * Reuses the v5936 H2UMessages set unchanged; the constructor only forwards the unit parameters to
 * the base class and adds no messages.
 */
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;
using SOLRINEX.Framework.Protocol.Unit.v5.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5960
{
    internal class H2UMessages : v5936.H2UMessages
    {
        #region Constructors

        internal H2UMessages(IUnitParameters unitParameters)
            : base(unitParameters)
        {
        }

        #endregion Constructors
    }
}
