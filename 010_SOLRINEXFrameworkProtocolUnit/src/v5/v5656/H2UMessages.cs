using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5656
{
    /// <summary>
    /// Same command set as v5654.
    /// </summary>
    class H2UMessages : v5654.H2UMessages
    {
        internal H2UMessages(IUnitParameters unitParameters)
            : base(unitParameters)
        {
            // All commands that are active for given version must be added here.
        }
    }
}
