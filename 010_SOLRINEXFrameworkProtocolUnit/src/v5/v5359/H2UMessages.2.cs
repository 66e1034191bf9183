/*
 * Message set for firmware 5359 that adds nothing to BaseH2UMessages. It only forwards the unit
 * parameters and gives the 5363 set a named base type.
 */
using System.Diagnostics.CodeAnalysis;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.H2U;
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;
using SOLRINEX.Framework.Protocol.Unit.Message.Param;
using SOLRINEX.Framework.Protocol.Unit.v5.Messages.H2U;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5359
{
    internal class H2UMessages : BaseH2UMessages
    {
        #region Constructor
        internal H2UMessages(IUnitParameters unitParameters) : base(unitParameters) { }
        #endregion
    }
}
