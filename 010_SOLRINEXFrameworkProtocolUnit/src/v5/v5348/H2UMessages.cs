using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5348
{
    /// <summary>
    ///   H2U DK Messages.
    /// </summary>
    public class H2UMessages : v5347.H2UMessages
    {
        /// <summary>
        ///  Ctor.
        /// </summary>
        /// <param name="unitParameters">Unit params.</param>
        internal H2UMessages(IUnitParameters unitParameters)
            : base(unitParameters)
        {
        }
    }
}
