using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5425
{
    /// <summary>
    /// Same command set as v5399.
    /// </summary>
    class H2UMessages : v5399.H2UMessages
    {
        internal H2UMessages(IUnitParameters unitParameters)
            : base(unitParameters)
        {
            // All commands that are active for given version must be added here.
        }
    }
}
