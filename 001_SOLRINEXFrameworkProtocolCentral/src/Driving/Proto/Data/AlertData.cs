/*
 * Abstract base for alert payloads carrying an alert id, a DefinedInOuId and two UTC timestamps.
 * Protobuf serializes the ProtoDateTime wrappers, while XML serialization skips them and writes
 * the DateTime properties as attributes instead; the XmlInclude list lets XmlSerializer handle the
 * two derived alert types.
 */
using System;
using System.Xml.Serialization;
using SOLRINEX.Framework.Protocol.Base.Protobuf;
using SOLRINEX.Framework.Protocol.Central.Interface.Messages.Entities.Enums;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto.Data
{
	[ProtoContract]
	[XmlInclude(typeof(LocationAlertData)), XmlInclude(typeof(OddHoursAlertData))]
	public abstract class AlertData
	{
		[ProtoMember(1)] 
		public int AlertId { get; set; }

		[ProtoMember(2)]
		public int DefinedInOuId { get; set; }

		[ProtoMember(3)]
		[XmlIgnore]
		public ProtoDateTime OccurredTimeUtcWrapper { get; set; }

		[ProtoMember(4)]
		[XmlIgnore]
		public ProtoDateTime DetectedTimeUtcWrapper { get; set; }

	    [XmlAttribute]
	    public DateTime OccurredTimeUtc
	    {
            // Relies on implicit conversions between ProtoDateTime and DateTime, so both views
            // read and write the same stored value.
            get { return OccurredTimeUtcWrapper; }
            set { OccurredTimeUtcWrapper = value; }
	    }

	    [XmlAttribute]
	    public DateTime DetectedTimeUtc
	    {
            get { return DetectedTimeUtcWrapper; }
            set { DetectedTimeUtcWrapper = value; }
	    }
	}
}
