/*
 * Message set for firmware 5363 that inherits the 5359 set unchanged and forwards the unit
 * parameters it is given.
 */
using System.Diagnostics.CodeAnalysis;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.H2U;
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;
using SOLRINEX.Framework.Protocol.Unit.Message.Param;
using SOLRINEX.Framework.Protocol.Unit.v5.Messages.H2U;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5363
{
	internal class H2UMessages : v5359.H2UMessages
	{
		#region Constructor
        internal H2UMessages(IUnitParameters unitParameters)
            : base(unitParameters)
		{
		}
		#endregion
	}
}
