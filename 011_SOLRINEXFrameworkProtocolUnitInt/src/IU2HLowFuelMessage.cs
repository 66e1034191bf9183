/*
 * Read-only command message naming the source object by GGPSObjectTypes and id, with an EventTime;
 * unlike IU2HEventMessage it has no EventCode.
 */
using System;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Core.Base.Interface;

namespace SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H
{
    public interface IU2HLowFuelMessage : IU2HGenericCommandMessage
    {
        GGPSObjectTypes EventObjectType { get; }
        int EventObjectId { get; }
        DateTime EventTime { get; }
    }
}
