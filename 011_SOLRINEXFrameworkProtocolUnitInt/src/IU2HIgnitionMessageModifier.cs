/*
 * Set-only counterpart for an ignition command: callers assign IgnitionStatus, PowerSample and
 * IgnitionTimeStamp, while SSN and CommandType stay read-only through the base interface.
 */
using SOLRINEX.Framework.Protocol.Base.Interface.Message;

namespace SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H
{
    public interface IU2HIgnitionMessageModifier : IU2HGenericCommandMessage
    {
        byte IgnitionStatus { set; }
        int PowerSample { set; }
        System.DateTime IgnitionTimeStamp { set; }
    }
}
