using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;
using SOLRINEX.Framework.Protocol.Unit.v5.Messages.H2UMessages;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5376
{
    /// <summary>
    /// Adds no commands beyond v5375, including the reliable ones.
    /// </summary>
    class H2UMessages : v5375.H2UMessages
    {
        internal H2UMessages(IUnitParameters unitParameters)
            : base(unitParameters)
        {
            // All commands that are active for given version must be added here.
        }
    }
}
