/*
 * Setter-only counterpart to IU2HDriverKeyMessage that still inherits the read-only getters of
 * IU2HGenericCommandMessage, so implementers must supply both.
 */
using System.Xml.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message;

namespace SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H
{
    public interface IU2HDriverKeyMessageModifier : IU2HGenericCommandMessage
    {
        byte[] KeyCode { set; }
        byte KeyType { set; }
        byte AutoAssociate { set; }
    }
}
