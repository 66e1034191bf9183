/*
 * Read-only command message for an event tied to an object, given by GGPSObjectTypes and integer
 * id, with an integer code and EcoEventTime. It has IU2HEventMessage's shape under a different
 * time name, so it is a separate type.
 */
using SOLRINEX.Framework.Core.Base.Interface;

namespace SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H
{
    public interface IU2HEcoEventMessage : IU2HGenericCommandMessage
    {
        GGPSObjectTypes EventObjectType { get; }
        int EventObjectId { get; }
        int EventCode { get; }
        System.DateTime EcoEventTime { get; }
    }
}
