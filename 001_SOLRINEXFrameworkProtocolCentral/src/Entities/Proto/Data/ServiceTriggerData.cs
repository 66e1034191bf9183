/*
 * Protobuf payload describing one service trigger: its source, info text, force flag, trigger
 * time, frame and report time windows, and parallel execution limits. Each timestamp travels on
 * the wire as a ProtoDateTime wrapper that XML serialization skips. A DateTime twin converts to
 * and from that wrapper and is written as an XML attribute instead. The two short limits use the
 * same pairing. Equality and hashing look only at TriggerSource, Info and the trigger time.
 */
using System;
using SOLRINEX.Framework.Protocol.Base.Protobuf;
using System.Xml.Serialization;

using SOLRINEX.Framework.Protocol.Central.Interface.Messages.Entities.Enums;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Entities.Proto.Data
{
    [ProtoContract]
    public class ServiceTriggerData : ProtoMessage<ServiceTriggerData>, IServiceTriggerData
    {
        [ProtoMember(1)]
        public TriggerSource TriggerSource { get; set; }

        [ProtoMember(2)]
        public string Info { get; set; }

        [ProtoMember(3)]
        public bool Force { get; set; }

        /// <summary>
        /// Wire form of Time. Time reads and writes through this property, so setting either one
        /// changes both.
        /// </summary>
        [ProtoMember(4), XmlIgnore]
        public ProtoDateTime TimeWrapper { get; set; }

        /// <summary>
        /// Written only as an XML attribute. Protobuf ignores it because it has no ProtoMember
        /// number.
        /// </summary>
        [XmlAttribute]
        public DateTime Time
        {
            get { return TimeWrapper; }
            set { TimeWrapper = value; }
        }

        /// <summary>
        /// The frame and report wrappers below follow the same pattern as TimeWrapper, each backing
        /// the DateTime attribute that follows it.
        /// </summary>
        [ProtoMember(5), XmlIgnore]
        public ProtoDateTime FrameStartTimeWrapper { get; set; }

        [XmlAttribute]
        public DateTime FrameStartTime
        {
            get { return FrameStartTimeWrapper; }
            set { FrameStartTimeWrapper = value; }
        }

        [ProtoMember(6), XmlIgnore]
        public ProtoDateTime FrameEndTimeWrapper { get; set; }

        [XmlAttribute]
        public DateTime FrameEndTime
        {
            get { return FrameEndTimeWrapper; }
            set { FrameEndTimeWrapper = value; }
        }

        [ProtoMember(7), XmlIgnore]
        public ProtoDateTime ReportStartTimeWrapper { get; set; }

        [XmlAttribute]
        public DateTime ReportStartTime
        {
            get { return ReportStartTimeWrapper; }
            set { ReportStartTimeWrapper = value; }
        }

        [ProtoMember(8), XmlIgnore]
        public ProtoDateTime ReportEndTimeWrapper { get; set; }

        [XmlAttribute]
        public DateTime ReportEndTime
        {
            get { return ReportEndTimeWrapper; }
            set { ReportEndTimeWrapper = value; }
        }

        /// <summary>
        /// Protobuf-side value. MaxParallelExecutions below is its XML attribute alias and shares
        /// the same storage, as the delay pair after it does.
        /// </summary>
        [ProtoMember(9), XmlIgnore]
        public short ReportMaxParallelExecutions { get; set; }

        [XmlAttribute]
        public short MaxParallelExecutions
        {
            get { return ReportMaxParallelExecutions;}
            set { ReportMaxParallelExecutions = value;}
        }

        [ProtoMember(10), XmlIgnore]
        public short ReportMinParallelExecutionDelay { get; set; }

        [XmlAttribute]
        public short MinParallelExecutionDelay
        {
            get { return ReportMinParallelExecutionDelay;}
            set { ReportMinParallelExecutionDelay = value;}
        }

        public override int RoutingKey
        {
            // there is actually no use for a routing key here
            get { return default(int); }
        }

        #region object overrides

        public override bool Equals(object obj) {
            if(ReferenceEquals(null, obj)) return false;
            if(ReferenceEquals(this, obj)) return true;
            // An exact type match is required, so subclasses never compare equal to this type.
            if(obj.GetType() != typeof(ServiceTriggerData)) return false;
            return Equals((ServiceTriggerData)obj);
        }

        public bool Equals(ServiceTriggerData other) {
            if(ReferenceEquals(null, other)) return false;
            if(ReferenceEquals(this, other)) return true;
            // Force, the frame and report windows and both parallel limits are not compared, so
            // triggers differing only in those count as equal.
            return Equals(other.TriggerSource, TriggerSource) && Equals(other.Info, Info) && Equals(other.Time, Time);
        }

        public override int GetHashCode() {
            int result = TriggerSource.GetHashCode();
            result = (result * 397) ^ (Info != null ? Info.GetHashCode() : 0);
            // Hashes the wrapper rather than Time; a null wrapper contributes 0 to the combined
            // value.
            result = (result * 397) ^ (TimeWrapper != null ? TimeWrapper.GetHashCode() : 0);
            return result;
        }

        public override string ToString()
        {
            // Time and the two parallel limits are left out of this text.
            var serviceTriggerText = string.Format("ServiceTriggerData - TriggerSource: {0}, Info: {1}, FrameStartTime: {2}, FrameEndTime: {3}, ReportStartTime: {4}, ReportEndTime: {5}, Force: {6}",
                TriggerSource, Info, FrameStartTime, FrameEndTime, ReportStartTime, ReportEndTime, Force);
            return serviceTriggerText;
        }
        #endregion
    }
}
