using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5855
{
    /// <summary>
    /// Holds a collection of the <code>H2UMessage</code>; adds nothing over 5.8.4.4.
    /// Created this class to encapsulate work done during code startup (mainly resetting messages' binary data to track)
    /// </summary>
    internal class H2UMessages : v5844.H2UMessages
    {
        internal H2UMessages(IUnitParameters unitParameters)
            : base(unitParameters)
        {
        }

    }

}
