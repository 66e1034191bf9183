using System;
using SOLRINEX.Framework.Protocol.Base.Protobuf;
using SOLRINEX.Framework.Protocol.Central.Interface.Messages.Entities.Enums;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto.Data
{
    /// <summary>
    /// Tag 52 identifies this subtype in protobuf streams.
    /// </summary>
    [ProtoContract(52)]
    public class OddHoursAlertData : AlertData
    {
        [ProtoMember(1)]
        public TimeSpan Duration { get; set; }
    }
}
