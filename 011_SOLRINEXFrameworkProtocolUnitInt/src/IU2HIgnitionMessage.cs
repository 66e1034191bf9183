/*
 * Adds IgnitionStatus, an int PowerSample and a DateTime IgnitionTimeStamp to the generic command
 * fields.
 */
using System;
using System.Xml.Serialization;

namespace SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H
{
    public interface IU2HIgnitionMessage : IU2HGenericCommandMessage
    {
        byte IgnitionStatus { get; }
        int PowerSample { get; }
        DateTime IgnitionTimeStamp { get; }
    }
}
