/*
 * Checks the Central protocol at two levels. Table messages from CentralMessageFactory.Factory are
 * compared after three routes: rebuilt from their Buffer, read back from a binary frame by
 * DeserializeMessage, and read back from XML by type id. The factory's id and name lookups and its
 * summed offsets are pinned to exact values. Driving events, alerts and add-on settings go through
 * protobuf and XML round trips, Clone, GetClearLocationData and ContainsLocation, mostly judged by
 * equality with the original. The final region checks that a cleared copy leaves its source
 * unchanged, that every reading is cleared, and that nested subtypes survive serialization.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using SOLRINEX.Framework.Protocol.Base;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Central.Factory;
using SOLRINEX.Framework.Protocol.Central.Interface;
using SOLRINEX.Framework.Protocol.Central.Interface.Exceptions;
using SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving;
using SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto;
using SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto.Data;
using SOLRINEX.Framework.Protocol.Central.Interface.Messages.Entities;
using SOLRINEX.Framework.Protocol.Central.Interface.Messages.Entities.Enums;
using SOLRINEX.Framework.Protocol.Central.Message;
using SOLRINEX.Framework.Protocol.Central.Messages;
using SOLRINEX.Framework.Protocol.Central.Messages.Entities;
using Xunit;
using AddOnTable = SOLRINEX.Framework.Protocol.Central.Messages.AddOns;
using AddOnId = SOLRINEX.Framework.Protocol.Central.Interface.Messages.Entities.Enums.AddOns;
using VehicleTable = SOLRINEX.Framework.Protocol.Central.Messages.Entities.Vehicle;

namespace Solrinex.Tests
{
    public class CentralTests
    {
        /// <summary>
        /// All tests share the singleton factory, and nothing here registers or changes types in
        /// it.
        /// </summary>
        static readonly CentralMessageFactory Factory = CentralMessageFactory.Factory;

        /// <summary>
        /// Writes a binary frame, then gives the factory a fresh stream over those bytes, so the
        /// factory must take the message type from the frame itself.
        /// </summary>
        static IBaseMessage BinaryRoundTrip(IBaseMessage msg)
        {
            var ms = new MemoryStream();
            msg.Serialize(MessageSerialazationType.Binary, ms);
            return Factory.DeserializeMessage(new MemoryStream(ms.ToArray()));
        }

        /// <summary>
        /// The XML reader is given the type id explicitly, taken from the original message.
        /// </summary>
        static IBaseMessage XmlRoundTrip(IBaseMessage msg)
        {
            var ms = new MemoryStream();
            MessageSerializer.XmlSerializer(msg, ms, false);
            return Factory.DeserializeMessage(msg.MessageTypeId, new MemoryStream(ms.ToArray()), MessageSerialazationType.Xml);
        }

        [Fact]
        public void TypeIdsAreSummedFromOffsets()
        {
            // Worked example: Vehicle's full offset is 0x30010200 and its Add id is 0x30010201,
            // one above it; AddOns Add and Remove are 0x30020001 and 0x30020002.
            Assert.Equal(0x30010201, VehicleTable.Add.MessageTypeId);
            Assert.Equal(0x30010103, OU.Update.MessageTypeId);
            Assert.Equal(0x30020001, AddOnTable.Add.MessageTypeId);
            Assert.Equal(0x30020002, AddOnTable.Remove.MessageTypeId);
            Assert.Equal(0x30010200, typeof(VehicleTable).GetFullOffset());
            // For a known id, name lookup followed by id lookup must return the same id.
            Assert.Equal(VehicleTable.Add.MessageTypeId, Factory.GetMessageTypeId(Factory.GetMessageTypeName(0x30010201)));
        }

        [Fact]
        public void AddOnMessagesByIdAndFromBuffer()
        {
            // GetMessage with only an id returns an empty message of the concrete add-on type,
            // ready to fill.
            var msg = Assert.IsType<AddOnAddMessage>(Factory.GetMessage(AddOnTable.Add.MessageTypeId));
            msg.AddOn = (int)AddOnId.NoSeatbelt;
            msg.OU = 7;

            var fromBuffer = (AddOnMessage)Factory.GetMessage(msg.MessageTypeId, msg.Buffer);
            var binary = (AddOnMessage)BinaryRoundTrip(msg);
            var xml = (AddOnMessage)XmlRoundTrip(msg);
            // Each copy keeps the AddOnAddMessage type, AddOn 33, which is NoSeatbelt's value as
            // set above, and OU 7, which the RoutingKey also reports.
            foreach (var copy in new[] { fromBuffer, binary, xml })
            {
                Assert.IsType<AddOnAddMessage>(copy);
                Assert.Equal(33, copy.AddOn);
                Assert.Equal(7, copy.OU);
                Assert.Equal(7u, copy.RoutingKey);
            }
        }

        [Fact]
        public void VehicleCreateMessageKeepsVehicleData()
        {
            var msg = (VehicleCreateMessage)Factory.GetMessage(VehicleTable.Add.MessageTypeId);
            msg.RootOU = 12;
            msg.Data = new VehicleData { ID = 3, OU = 4, Name = "Truck ü 1", Vin = "1HGCM82633A004352", Active = true, UnitId = 5, DefaultDriverId = 6 };
            // The test pins the buffer size at 4 + 227 bytes for this data, so any change to the
            // vehicle layout must update it.
            Assert.Equal(4 + 227, msg.Buffer.Length);

            var fromBuffer = (VehicleCreateMessage)Factory.GetMessage(VehicleTable.Add.MessageTypeId, msg.Buffer);
            var binary = (VehicleCreateMessage)BinaryRoundTrip(msg);
            var xml = (VehicleCreateMessage)XmlRoundTrip(msg);
            foreach (var copy in new[] { fromBuffer, binary, xml })
            {
                Assert.Equal(12, copy.RootOU);
                // Joining the seven fields into one string checks them all at once, including the
                // non-ASCII name, for each of the three copies.
                Assert.Equal("3 4 Truck ü 1 1HGCM82633A004352 True 5 6",
                    string.Join(" ", copy.Data.ID, copy.Data.OU, copy.Data.Name, copy.Data.Vin, copy.Data.Active, copy.Data.UnitId, copy.Data.DefaultDriverId));
            }
        }

        [Fact]
        public void UnknownIdThrowsCentralException()
        {
            // Both message creation and name lookup raise the Central exception for an
            // unregistered id.
            Assert.Throws<SOLRINEXProtocolCentralException>(() => Factory.GetMessage(0x30099999));
            Assert.Throws<SOLRINEXProtocolCentralException>(() => Factory.GetMessageTypeName(0x30099999));
        }

        static readonly DateTime T0 = new DateTime(2020, 5, 1, 8, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// Device Id 1001 is the value CentralAlert reports as its RoutingKey below.
        /// </summary>
        static Trip NewTrip() { return new Trip { Device = new Device { Id = 1001, Version = "6.1", Firmware = 61, SessionSN = 4 } }; }

        static HeadwayData NewHeadway()
        {
            // GpsReading takes speed, heading, latitude, longitude and time, as the conversion
            // test confirms. The end reading lies 75 seconds after T0, matching DurationInSeconds.
            return new HeadwayData
            {
                Driver = new Driver { Id = 2, FirstName = "Ann" },
                Trip = NewTrip(),
                Location = new GpsReading(50, 90, 32.1, 34.8, T0) { Address = new Address { FormattedAddress = "Main St 1" } },
                EndLocation = new GpsReading(60, 95, 32.2, 34.9, T0.AddSeconds(75)),
                ReceivedTime = T0.AddMinutes(1),
                EventTime = T0,
                IsValid = true,
                EventId = 9,
                EventType = UnsafeEventType.MobilEye,
                Severity = UnsafeEventSeverity.Red,
                HeadwayMin = 0.4,
                HeadwayAvg = 0.8,
                SpeedAvg = 55,
                Source = UnsafeEventSource.MobilEye,
                DurationInSeconds = 75,
            };
        }

        [Fact]
        public void CentralAlertProtobufAndXmlRoundTrip()
        {
            var alert = new CentralAlert
            {
                Driver = new Driver { Id = 2, FirstName = "Ann", IsActive = true },
                Trip = NewTrip(),
                AlertData = new LocationAlertData { AlertId = 5, LandmarkName = "Depot", OccurredTimeUtc = T0, DetectedTimeUtc = T0.AddSeconds(3) },
            };
            // RoutingKey equals the trip's device Id, 1001.
            Assert.Equal(1001, alert.RoutingKey);

            var proto = alert.ProtoSerialize().ProtoDeserialize<CentralAlert>();
            var xml = alert.XmlSerialize().XmlDeserialize<CentralAlert>();
            var oddHours = new CentralAlert { AlertData = new OddHoursAlertData { AlertId = 6, Duration = TimeSpan.FromMinutes(90) } };
            // A TimeSpan of 90 minutes must survive both XML and protobuf.
            Assert.Equal(TimeSpan.FromMinutes(90), ((OddHoursAlertData)oddHours.XmlSerialize().XmlDeserialize<CentralAlert>().AlertData).Duration);
            Assert.Equal(TimeSpan.FromMinutes(90), ((OddHoursAlertData)oddHours.ProtoSerialize().ProtoDeserialize<CentralAlert>().AlertData).Duration);
            // Driver and Trip are checked with Equals against deserialized copies, so both types
            // must compare by value for these checks to pass.
            foreach (var copy in new[] { proto, xml })
            {
                Assert.Equal(alert.Driver, copy.Driver);
                Assert.Equal(alert.Trip, copy.Trip);
                var data = Assert.IsType<LocationAlertData>(copy.AlertData);
                Assert.Equal("Depot", data.LandmarkName);
                Assert.Equal(T0.AddSeconds(3), data.DetectedTimeUtc);
            }
        }

        [Fact]
        public void DrivingEventSubtypeProtobufAndXmlRoundTrip()
        {
            // The event is typed as the DrivingEvent base, so both round trips must restore the
            // HeadwayData subtype.
            DrivingEvent headway = NewHeadway();

            var proto = headway.ProtoSerialize().ProtoDeserialize<DrivingEvent>();
            var xml = headway.XmlSerialize().XmlDeserialize<DrivingEvent>();
            foreach (var copy in new[] { proto, xml })
            {
                var data = Assert.IsType<HeadwayData>(copy);
                Assert.Equal(headway, data);
                Assert.Equal(TimeSpan.FromSeconds(75), data.Duration);
            }
        }

        [Fact]
        public void DrivingEventCloneClearAndContainsLocation()
        {
            var headway = NewHeadway();
            var clone = (HeadwayData)headway.Clone();
            Assert.Equal(headway, clone);
            // ContainsLocation matches the end reading by its coordinates, and a reading whose
            // latitude is 0.1 off does not match.
            Assert.True(headway.ContainsLocation(new GpsReading(60, 95, 32.2, 34.9, T0.AddSeconds(75))));
            Assert.False(headway.ContainsLocation(new GpsReading(60, 95, 32.3, 34.9, T0.AddSeconds(75))));

            // Clearing returns a copy with latitude 90 and no address at start and end, while the
            // original keeps latitude 32.1 and its address.
            var cleared = (HeadwayData)headway.GetClearLocationData();
            Assert.Equal(90d, cleared.StartLocation.Latitude);
            Assert.Equal(90d, cleared.EndLocation.Latitude);
            Assert.Null(cleared.StartLocation.Address);
            Assert.Equal(32.1, headway.Location.Latitude);
            Assert.Equal("Main St 1", headway.Location.Address.FormattedAddress);
            Assert.False(cleared.ContainsLocation(headway.Location));
        }

        [Fact]
        public void OuAddonsEditParameters()
        {
            var addons = new OuAddons(new List<Addon> { new Addon((int)AddOnId.PostedSpeed, "Posted speed", "SOLRINEX") });
            Assert.True(addons.HasAddon(AddOnId.PostedSpeed));
            Assert.False(addons.HasAddon(AddOnId.Fuel));

            addons.AddParam(AddOnId.PostedSpeed, Param.PostedSpeed_HWYThreshold, "10");
            Assert.Equal("10", addons.GetAddonParam(AddOnId.PostedSpeed, Param.PostedSpeed_HWYThreshold));
            Assert.True(addons.EditParamValue(AddOnId.PostedSpeed, Param.PostedSpeed_HWYThreshold, "15"));
            // Adding a parameter that already exists replaces its value rather than adding a
            // second entry, so one param remains, holding "20".
            addons.AddParam(AddOnId.PostedSpeed, Param.PostedSpeed_HWYThreshold, "20");
            Assert.Single(addons.Addons[0].Params);
            Assert.Equal("20", addons.GetAddonParam(AddOnId.PostedSpeed, Param.PostedSpeed_HWYThreshold));

            addons.RemoveParam(AddOnId.PostedSpeed, Param.PostedSpeed_HWYThreshold);
            Assert.False(addons.HasAddonParam(AddOnId.PostedSpeed, Param.PostedSpeed_HWYThreshold));
            // A missing parameter reads as an empty string, and EditParamValue returns false when
            // the add-on itself is absent.
            Assert.Equal(string.Empty, addons.GetAddonParam(AddOnId.PostedSpeed, Param.PostedSpeed_HWYThreshold));
            Assert.False(addons.EditParamValue(AddOnId.Fuel, Param.PostedSpeed_HWYThreshold, "1"));

            var same = new OuAddons(new List<Addon> { new Addon((int)AddOnId.PostedSpeed, "Posted speed", "SOLRINEX") { Params = new[] { new Param("a", "1") } } });
            var other = new OuAddons(new List<Addon> { new Addon((int)AddOnId.PostedSpeed, "Posted speed", "SOLRINEX") { Params = new[] { new Param("a", "1") } } });
            // Two separately built OuAddons with the same content must be found in a HashSet, so
            // their equality and hash code depend on content.
            Assert.Contains(other, new HashSet<OuAddons> { same });
        }

        [Fact]
        public void SpeedAndLocationConversions()
        {
            // Both conversions use one factor: 100 km/h is 62.13712 mph and 10 km is 6.213712
            // miles, checked to six decimals.
            Assert.Equal(62.13712, Utils.ToMph(100), 6);
            Assert.Equal(6.213712, Utils.ToMiles(10), 6);

            var reading = new GpsReading(72.5, 180, 32.123456, -34.654321, T0);
            // The GpsInfo round trip is checked only to two decimals for speed and four for
            // coordinates, while heading and time must match exactly.
            var back = reading.ToGpsInfo().ToGpsReading();
            Assert.Equal(72.5, back.SpeedKmh, 2);
            Assert.Equal(180, back.Heading);
            Assert.Equal(32.123456, back.Latitude, 4);
            Assert.Equal(-34.654321, back.Longitude, 4);
            Assert.Equal(T0, back.Time);
            // LocationEquals compares coordinates only: speed, heading and time may differ, but a
            // latitude change of 0.000001 breaks equality.
            Assert.True(reading.LocationEquals(new GpsReading(10, 0, 32.123456, -34.654321, T0.AddHours(1))));
            Assert.False(reading.LocationEquals(new GpsReading(72.5, 180, 32.123457, -34.654321, T0)));

            Assert.False(reading.HasAddress());
            // An address holding only whitespace counts as no address.
            reading.Address = new Address { FormattedAddress = " " };
            Assert.False(reading.HasAddress());
            reading.Address.FormattedAddress = "Main St 1";
            Assert.True(reading.HasAddress());
        }
    
        #region Rules the jobs rest on

        /// <summary>
        /// Each reading gets speed 40 plus the offset in seconds, heading 10, longitude 34.8 and
        /// address "A"; At(32.15, 15) is at T0 plus 15 s with speed 55.
        /// </summary>
        static GpsReading At(double lat, int seconds) { return new GpsReading(40 + seconds, 10, lat, 34.8, T0.AddSeconds(seconds)) { Address = new Address { FormattedAddress = "A" } }; }

        [Fact]
        public void ClonesKeepEveryReadingAndClearingLeavesTheSourceAlone()
        {
            var lane = new LaneDepartureData { Trip = NewTrip(), Location = At(32.1, 0), Direction = LaneDirection.Right, Source = UnsafeEventSource.MobilEye };
            var video = new VideoRecordButtonEventData { Location = At(32.1, 0), MaxLocation = At(32.2, 5), EndLocation = At(32.3, 9), Source = UnsafeEventSource.Unit, DriverKey = "K" };
            var noBelt = new NoSeatbeltData { Location = At(32.1, 0), MaxLocation = At(32.2, 5), EndLocation = At(32.3, 9), Source = UnsafeEventSource.Sensor };
            // Each event is paired with its own Clone so the loop can clone through the concrete
            // type.
            var events = new List<Tuple<IDrivingEvent, Func<IDrivingEvent>>>
            {
                Tuple.Create<IDrivingEvent, Func<IDrivingEvent>>(lane, lane.Clone),
                Tuple.Create<IDrivingEvent, Func<IDrivingEvent>>(video, video.Clone),
                Tuple.Create<IDrivingEvent, Func<IDrivingEvent>>(noBelt, noBelt.Clone),
            };

            foreach (var e in events)
            {
                var copy = e.Item2();
                Assert.Equal(e.Item1, copy);
                var cleared = e.Item1.GetClearLocationData();
                Assert.IsType(e.Item1.GetType(), cleared);
                // Comparing the source with the copy taken before clearing shows that
                // GetClearLocationData left the source unchanged.
                Assert.Equal(copy, e.Item1);
                Assert.False(cleared.ContainsLocation(e.Item1.Location));
            }
            Assert.True(video.ContainsLocation(At(32.3, 9)));
            // The video event's end reading is cleared too, not only its start.
            Assert.Equal(90d, ((VideoRecordButtonEventData)video.GetClearLocationData()).EndLocation.Latitude);
        }

        [Fact]
        public void EventsWithoutTheirOwnClearKeepTheirTypeAndData()
        {
            var hos = new HoursOfServiceData { Trip = NewTrip(), Location = At(32.1, 0), ViolationType = HosViolationType.RestBreak };
            // The cleared copy keeps its concrete type and ViolationType; only the reading is
            // blanked.
            var cleared = Assert.IsType<HoursOfServiceData>(hos.GetClearLocationData());
            Assert.Equal(HosViolationType.RestBreak, cleared.ViolationType);
            Assert.Equal(90d, cleared.Location.Latitude);
            Assert.Null(cleared.Location.Address);
            Assert.Equal(32.1, hos.Location.Latitude);
            Assert.Equal("A", hos.Location.Address.FormattedAddress);
        }

        [Fact]
        public void FleetSpeedEventsClearEveryReadingAndLeaveTheSourceAlone()
        {
            var start = new DrivingEvent { Trip = NewTrip(), Location = At(32.1, 0), EventTime = T0 };
            var events = new FleetSpeedData[]
            {
                new LandmarkFleetSpeedData(start, T0, T0.AddSeconds(30), 130, 100, 17) { Locations = new[] { At(32.1, 0), At(32.15, 15) }, MaxLocation = At(32.15, 15), EndLocation = At(32.2, 30) },
                new FleetSpeedData(start, T0, T0.AddSeconds(30), 130, 100) { MaxLocation = At(32.15, 15), EndLocation = At(32.2, 30) },
            };
            foreach (var built in events)
            {
                // Events go through protobuf before clearing, so readings restored by
                // deserialization are cleared as well.
                var read = (FleetSpeedData)((DrivingEvent)built).ProtoSerialize().ProtoDeserialize<DrivingEvent>();
                var cleared = (FleetSpeedData)read.GetClearLocationData();
                Assert.IsType(built.GetType(), cleared);
                // Plain FleetSpeedData sets no Locations, so a null list counts as empty; every
                // other reading must have latitude 90 and no address.
                Assert.All(new[] { cleared.Location, cleared.EndLocation, cleared.MaxLocation }.Concat(cleared.Locations ?? new GpsReading[0]),
                           r => Assert.Equal(new object[] { 90d, null }, new object[] { r.Latitude, r.Address }));
                Assert.False(cleared.ContainsLocation(built.EndLocation));
                Assert.Equal(built, read);
            }
        }

        [Fact]
        public void AnAggregatedEventWithoutReadingsComparesHashesAndPrints()
        {
            var start = new DrivingEvent { Trip = NewTrip(), Location = At(32.1, 0), EventTime = T0 };
            var withoutReadings = new AggregatedGpsDrivingEvent(start);
            var copy = new AggregatedGpsDrivingEvent(start);

            // Two events from the same start with no readings are equal and hash alike, while
            // adding one reading makes them differ.
            Assert.True(withoutReadings.Equals((object)copy));
            Assert.False(withoutReadings.Equals((object)new AggregatedGpsDrivingEvent(start, new[] { At(32.1, 0) })));
            Assert.Equal(copy.GetHashCode(), withoutReadings.GetHashCode());
            // ToString prints no per-reading lines when there are no readings.
            Assert.DoesNotContain("Location #", withoutReadings.ToString());
        }

        [Fact]
        public void NestedSpeedingSubtypeRoundTripsAndClones()
        {
            var start = new DrivingEvent { Trip = NewTrip(), Location = At(32.1, 0), EventTime = T0 };
            var landmark = new LandmarkFleetSpeedData(start, T0, T0.AddSeconds(30), 130, 100, 17)
            {
                Locations = new[] { At(32.1, 0), At(32.15, 15) },
                MaxLocation = At(32.15, 15),
                EndLocation = At(32.2, 30),
            };
            // The 62.13712 mph value equals ToMph(100), so the limit here is the 100 km/h
            // argument; the duration is the 30 s between the start and end times.
            Assert.Equal(62.13712, landmark.SpeedLimitMph, 4);
            Assert.Equal(TimeSpan.FromSeconds(30), landmark.Duration);
            Assert.True(landmark.ContainsLocation(At(32.15, 15)));

            var clone = Assert.IsType<LandmarkFleetSpeedData>(landmark.Clone());
            Assert.Equal(17, clone.LandmarkId);
            Assert.Equal(landmark, clone);

            var proto = Assert.IsType<LandmarkFleetSpeedData>(((DrivingEvent)landmark).ProtoSerialize().ProtoDeserialize<DrivingEvent>());
            var xml = Assert.IsType<LandmarkFleetSpeedData>(((DrivingEvent)landmark).XmlSerialize().XmlDeserialize<DrivingEvent>());
            foreach (var copy in new[] { proto, xml })
            {
                Assert.Equal(landmark, copy);
                Assert.Equal(17, copy.LandmarkId);
                // EventType stays FleetSpeedViolation after both round trips.
                Assert.Equal(UnsafeEventType.FleetSpeedViolation, copy.EventType);
            }
        }

        [Fact]
        public void FactoryFindsNamesInAnyCase()
        {
            // Name lookup trims spaces and ignores case, and a name not in the table throws.
            Assert.Equal(VehicleTable.Add.MessageTypeId, Factory.GetMessageTypeId(" vehicle.ADD "));
            Assert.Throws<SOLRINEXProtocolCentralException>(() => Factory.GetMessageTypeId("Vehicle.Rename"));
        }

        #endregion
}
}
