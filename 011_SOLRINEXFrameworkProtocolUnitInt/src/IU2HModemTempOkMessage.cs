/*
 * Has the same byte Temperature as IU2HModemOverTempMessage; the two are distinct types, so
 * handlers tell them apart by interface.
 */
using SOLRINEX.Framework.Protocol.Base.Interface.Message;

namespace SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H
{
    public interface IU2HModemTempOkMessage : IU2HMessage
    {
        byte Temperature { get; }
    }
}
