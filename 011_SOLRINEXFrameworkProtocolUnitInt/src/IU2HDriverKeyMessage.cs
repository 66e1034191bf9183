/*
 * Adds read-only KeyCode bytes, KeyType and AutoAssociate to the generic command message fields.
 */
using System.Xml.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message;

namespace SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H
{
    public interface IU2HDriverKeyMessage : IU2HGenericCommandMessage
    {
        byte[] KeyCode { get; }
        byte KeyType { get; }
        byte AutoAssociate { get; }
    }
}
