/*
 * Read-only header fields that command-style messages inherit: control bit, ack and nak flags,
 * session and message numbers, structure type.
 */
using System.Xml.Serialization;

namespace SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H
{
    public interface IU2HGenericCommandMessage : IU2HMessage
    {
        byte ControlBit { get; }
        bool IsAckRequired { get; }
        bool IsNakRequired { get; }
        ushort SessionNumber { get; }
        byte MessageNumber { get; }
        short StructureType { get; }
    }
}
