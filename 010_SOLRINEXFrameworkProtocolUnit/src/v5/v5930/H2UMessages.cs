/*
 * Extends v5928.H2UMessages without adding anything: the constructor just forwards the unit
 * parameters, so this set behaves exactly like its base.
 */
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;
using SOLRINEX.Framework.Protocol.Unit.v5.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5930
{
    internal class H2UMessages:v5928.H2UMessages
    {
        #region Constructors

        internal H2UMessages(IUnitParameters unitParameters)
            : base(unitParameters)
        {
        }
        
        #endregion Constructors
    }
}
