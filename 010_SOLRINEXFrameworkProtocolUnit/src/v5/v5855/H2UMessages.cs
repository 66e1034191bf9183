using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5855
{
    /// <summary>
    /// Adds nothing over 5.8.4.4.
    /// </summary>
    internal class H2UMessages : v5844.H2UMessages
    {
        internal H2UMessages(IUnitParameters unitParameters)
            : base(unitParameters)
        {
        }

    }

}
