/*
 * Read-only command message naming a source object by GGPSObjectTypes and integer id, with an
 * integer EventCode and the EventTime.
 */
using SOLRINEX.Framework.Core.Base.Interface;

namespace SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H
{
    public interface IU2HEventMessage : IU2HGenericCommandMessage
    {
        GGPSObjectTypes EventObjectType { get; }
        int EventObjectId { get; }
        int EventCode { get; }
        System.DateTime EventTime { get; }
    }
}
