using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5346
{
    /// <summary>
    ///  H2U messages.
    /// </summary>
    public class H2UMessages : v5345.H2UMessages
    {
        /// <summary>
        /// Ctor
        /// </summary>
        internal H2UMessages(IUnitParameters unitParameters)
            : base(unitParameters)
        {
        }
    }
}
