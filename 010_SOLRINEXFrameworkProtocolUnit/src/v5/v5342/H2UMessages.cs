using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5342
{
    /// <summary>
    ///  H2U messages.
    /// </summary>
    public class H2UMessages : v5341.H2UMessages
    {
        /// <summary>
        ///   Ctors.
        /// </summary>
        internal H2UMessages(IUnitParameters unitParameters) : base(unitParameters) { }
    }
}
