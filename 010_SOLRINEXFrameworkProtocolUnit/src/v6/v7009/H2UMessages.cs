/*
 * Firmware 7009 factory; it extends 7008 unchanged and is the one that MinorVersion 7009 creates.
 */
using SOLRINEX.Framework.Protocol.Unit.v6.v7008;

namespace SOLRINEX.Framework.Protocol.Unit.v6.v7009
{
    internal class H2UMessages : v7008.H2UMessages
    {
        internal H2UMessages(Interface.Parameters.IUnitParameters unitParameters) : base(unitParameters)
        {
        }
    }
}
