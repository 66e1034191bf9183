/*
 * Read-only command message with a numeric AckSSN, while TTL and ErrorCode are strings, unlike
 * IU2HNakMessage's byte ErrorCode.
 */
namespace SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H
{
    public interface IU2HGeneralAckMessage : IU2HGenericCommandMessage
    {
        ushort AckSSN { get; }
        string TTL { get; }
        string ErrorCode { get; }
    }
}
