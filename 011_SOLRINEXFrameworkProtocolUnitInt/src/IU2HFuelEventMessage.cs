/*
 * Has the members of IU2HEventMessage plus an integer Quantty but does not derive from it. A fuel
 * event counts as an IU2HEventMessage only if its class also implements that interface.
 */
using SOLRINEX.Framework.Core.Base.Interface;

namespace SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H
{
    public interface IU2HFuelEventMessage : IU2HGenericCommandMessage
    {
        GGPSObjectTypes EventObjectType { get; }
        int EventObjectId { get; }
        int EventCode { get; }
        System.DateTime EventTime { get; }
        int Quantty { get; }
    }
}
