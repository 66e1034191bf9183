/*
 * Models the trip-start driving event, adding an event id, start time, kilometre-per-hour speed
 * and internal data to the base DrivingEvent. Protobuf carries the time in a ProtoDateTime
 * wrapper, while XML and callers see a DateTime, which also answers the base TripStartTime.
 */
using System; using System.Collections.Generic; using System.ComponentModel; using System.Diagnostics; using System.Diagnostics.CodeAnalysis; using System.Linq; using System.Net; using System.Runtime.Serialization; using System.Text.RegularExpressions; using System.Xml; using System.Xml.Serialization; using SOLRINEX.Framework; using SOLRINEX.Framework.Protocol.Base; using SOLRINEX.Framework.Protocol.Base.Protobuf; using System.Diagnostics.Contracts;namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto.Data{[ProtoContract(34)] public class TripStartData : DrivingEvent, ITripStartData {public TripStartData() {}public TripStartData(IDrivingEvent drivingEvent) : base(drivingEvent) {}
 /// <summary>
 /// Tags 1 to 4 fix the protobuf field numbers; XmlIgnore keeps the wrapper out of XML so only
 /// StartTime appears there.
 /// </summary>
 [ProtoMember(1)]public long EventId {get;set;}[XmlIgnore, ProtoMember(2)]public ProtoDateTime StartTimeWrapper {get;set;}[ProtoMember(3)]public double SpeedKmh {get;set;}[ProtoMember(4)]public TripStartInternalsData TripStartInternals {get;set;}
 /// <summary>
 /// Both accessors convert through StartTimeWrapper, so StartTime has no storage of its own and XML
 /// writes it as an attribute.
 /// </summary>
 [XmlAttribute]public DateTime StartTime {get{return StartTimeWrapper;} set{StartTimeWrapper = value;}}
 /// <summary>
 /// Overrides the base trip start with this event's own StartTime; ignored in XML so it is not
 /// written twice.
 /// </summary>
 [XmlIgnore]public override DateTime TripStartTime {get{return StartTime;}}
 /// <summary>
 /// SpeedMph comes from SpeedKmh through Utils.ToMph on each read and is not serialized by
 /// protobuf. Equality and the hash skip EventId alike; the hash starts from the base hash and
 /// applies (h * 397) ^ x for StartTime, SpeedKmh, then the internals, with null internals counted
 /// as 0.
 /// </summary>
 public double SpeedMph { get { return Utils.ToMph(SpeedKmh); } }public bool Equals(TripStartData other){if (ReferenceEquals(null, other)) { return false; }if (ReferenceEquals(this, other)) { return true; }return base.Equals(other) && other.StartTime.Equals(StartTime) && other.SpeedKmh.Equals(SpeedKmh) && Equals(other.TripStartInternals, TripStartInternals);}public override bool Equals(object obj){if (ReferenceEquals(null, obj)) { return false; }if (ReferenceEquals(this, obj)) { return true; }return Equals(obj as TripStartData);}public override int GetHashCode(){var result = base.GetHashCode();result = (result * 397) ^ StartTime.GetHashCode();result = (result * 397) ^ SpeedKmh.GetHashCode();result = (result * 397) ^ (TripStartInternals != null ? TripStartInternals.GetHashCode() : 0);return result;}public override string ToString(){Contract.Ensures(Contract.Result<string>() != null);var result = String.Format("{0}, EventId: {1}, StartTime: {2}, SpeedKmh: {3}, TripStartInternals: [{4}]" , base.ToString(), EventId, StartTime, SpeedKmh, TripStartInternals);return result;}}}
