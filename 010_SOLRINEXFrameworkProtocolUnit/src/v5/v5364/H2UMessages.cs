using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5364
{
    /// <summary>
    ///   H2U DK Messages.
    /// </summary>
    internal class H2UMessages : v5359.H2UMessages
    {
        /// <summary>
        ///  Ctor.
        /// </summary>
        /// <param name="unitParameters">Unit params.</param>
        internal H2UMessages(IUnitParameters unitParameters)
            : base(unitParameters)
        {}
    }
}
