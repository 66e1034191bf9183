/*
 * Carries the v7011 H2UMessages set unchanged into 7012, forwarding the unit parameters to its
 * base.
 */
namespace SOLRINEX.Framework.Protocol.Unit.v6.v7012 {
    internal class H2UMessages : v7011.H2UMessages {
        internal H2UMessages(Interface.Parameters.IUnitParameters unitParameters) : base(unitParameters) { }
    }
}
