/*
 * Extends IDrivingMessage with a read-only MILData property, so a driving message can also carry
 * MIL data.
 */
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving;
using SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto;
using SOLRINEX.Framework.Protocol.Central.Interface.Message;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Health
{
    public interface IMILMessage : IDrivingMessage
    {
        IMILData MILData { get; }
    }
}
