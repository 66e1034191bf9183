/*
 * Packs one alert's vehicle, organizational unit, driver, trip and alert data into a protobuf
 * message; RoutingKey is the trip's device id, or -1 when Trip or Trip.Device is null.
 */
using System; using System.Collections.Generic; using System.ComponentModel; using System.Diagnostics; using System.Diagnostics.CodeAnalysis; using System.Linq; using System.Net; using System.Runtime.Serialization; using System.Text.RegularExpressions; using System.Xml; using System.Xml.Serialization; using SOLRINEX.Framework; using SOLRINEX.Framework.Protocol.Base; using SOLRINEX.Framework.Protocol.Base.Protobuf; using System.Diagnostics.Contracts;namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto.Data{[ProtoContract] public class CentralAlert : ProtoMessage<CentralAlert> {public override int RoutingKey {get{return null != Trip&&null != Trip.Device?Trip.Device.Id:-1;}}
 /// <summary>
 /// Numbers 1 to 5 are the protobuf field tags; changing them breaks reading previously serialized
 /// messages.
 /// </summary>
 [ProtoMember(1)]public Vehicle Vehicle {get;set;}[ProtoMember(2)]public OrganizationalUnit OrganizationalUnit {get;set;}[ProtoMember(3)]public Driver Driver {get;set;}[ProtoMember(4)]public Trip Trip {get;set;}[ProtoMember(5)]public AlertData AlertData {get;set;}}}
