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
        [ProtoMember(1), System.Xml.Serialization.XmlIgnore]
        public TimeSpan Duration { get; set; }

        /// <summary>
        /// XML carries Duration as text, since XmlSerializer writes a TimeSpan empty; 90 seconds is
        /// written as "00:01:30".
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("Duration")]
        public string DurationString { get { return Duration.ToString(); } set { Duration = TimeSpan.Parse(value); } }
    }
}
