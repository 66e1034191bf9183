using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5654
{
    /// <summary>
    /// Same command set as v5650.
    /// </summary>
    class H2UMessages : v5650.H2UMessages
    {
        internal H2UMessages(IUnitParameters unitParameters)
            : base(unitParameters)
        {
            // All commands that are active for given version must be added here.
        }
    }
}
