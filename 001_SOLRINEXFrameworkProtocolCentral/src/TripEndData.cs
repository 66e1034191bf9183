/*
 * Models the trip-end driving event, adding an event id, kilometre distance, end time and internal
 * data to the base DrivingEvent. Protobuf stores the time through a ProtoDateTime wrapper, while
 * XML and callers use a DateTime view of it.
 */
using System; using System.Collections.Generic; using System.ComponentModel; using System.Diagnostics; using System.Diagnostics.CodeAnalysis; using System.Linq; using System.Net; using System.Runtime.Serialization; using System.Text.RegularExpressions; using System.Xml; using System.Xml.Serialization; using SOLRINEX.Framework; using SOLRINEX.Framework.Protocol.Base; using SOLRINEX.Framework.Protocol.Base.Protobuf; using System.Diagnostics.Contracts;namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto.Data{[ProtoContract(36)] public class TripEndData : DrivingEvent, ITripEndData {public TripEndData() {}public TripEndData(IDrivingEvent drivingEvent) : base(drivingEvent) {}
 /// <summary>
 /// Tags 1 to 4 are the protobuf field numbers; the wrapper is hidden from XML so the end time is
 /// written there only once.
 /// </summary>
 [ProtoMember(1)]public long EventId {get;set;}[ProtoMember(2)]public double DistanceKm {get;set;}[ProtoMember(3), XmlIgnore]public ProtoDateTime EndTimeWrapper {get;set;}[ProtoMember(4)]public TripEndInternalsData TripEndInternals {get;set;}
 /// <summary>
 /// Get and set convert through EndTimeWrapper, so both properties share one stored value; XML
 /// writes it as an attribute.
 /// </summary>
 [XmlAttribute]public DateTime EndTime {get{return EndTimeWrapper;} set{EndTimeWrapper = value;}}
 /// <summary>
 /// DistanceMiles is recomputed from DistanceKm with Utils.ToMph on each read and has no protobuf
 /// tag. Equals and GetHashCode both leave out EventId, so equal objects still hash alike; the hash
 /// folds each field in as (h * 397) ^ x.
 /// </summary>
 public double DistanceMiles { get { return Utils.ToMph(DistanceKm); } }public bool Equals(TripEndData other){if (ReferenceEquals(null, other)) { return false; }if (ReferenceEquals(this, other)) { return true; }return base.Equals(other) && other.DistanceKm.Equals(DistanceKm) && other.EndTime.Equals(EndTime) && Equals(other.TripEndInternals, TripEndInternals);}public override bool Equals(object obj){if (ReferenceEquals(null, obj)) { return false; }if (ReferenceEquals(this, obj)) { return true; }return Equals(obj as TripEndData);}public override int GetHashCode(){var result = base.GetHashCode();result = (result * 397) ^ DistanceKm.GetHashCode();result = (result * 397) ^ EndTime.GetHashCode();result = (result * 397) ^ (TripEndInternals != null ? TripEndInternals.GetHashCode() : 0);return result;}public override string ToString(){Contract.Ensures(Contract.Result<string>() != null);var result = String.Format("{0}, EventId: {1}, DistanceKm: {2}, EndTime: {3}, TripEndInternals: [{4}]" , base.ToString(), EventId, DistanceKm, EndTime, TripEndInternals);return result;}}}
