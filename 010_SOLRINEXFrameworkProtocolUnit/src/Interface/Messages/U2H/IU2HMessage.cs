/*
 * Declares the unit-to-host message interface, which adds no members to IBaseUnitModifierMessage.
 */
using SOLRINEX.Framework.Protocol.Unit.Interface.Message;

namespace SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H {
    public interface IU2HMessage : IBaseUnitModifierMessage {}
}
