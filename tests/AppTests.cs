/*
 * Checks the app message factory and its message types. Each message is built from fixed
 * arguments, turned into its byte buffer or XML, rebuilt by the factory from its type id, and
 * compared with the original field by field or byte for byte. The private helpers share unit id
 * 77, the same two times and the same RMC text, so every rebuilt message is checked against the
 * same constants. Further tests cover bulk messages, protobuf-backed event data, severity folding,
 * lookup of type ids and names, unit command metadata, and the errors raised for unknown ids and
 * names.
 */
using System;
using System.IO;
using System.Linq;
using SOLRINEX.Framework.Protocol.App.Factory;
using SOLRINEX.Framework.Protocol.App.Interface.Exceptions;
using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Control;
using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto;
using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Maneuver;
using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Tasks;
using SOLRINEX.Framework.Protocol.App.Messages.General;
using SOLRINEX.Framework.Protocol.App.Messages.Unit;
using SOLRINEX.Framework.Protocol.App.Messages.Unit.AlertZones;
using SOLRINEX.Framework.Protocol.App.Messages.Unit.Events;
using SOLRINEX.Framework.Protocol.App.Messages.Unit.Events.Control;
using SOLRINEX.Framework.Protocol.App.Messages.Unit.GPSs;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Base.Message;
using SOLRINEX.Framework.Protocol.Unit.Interface.Factory;
using Xunit;

namespace Solrinex.Tests
{
    public class AppTests
    {
        /// <summary>
        /// The comma-separated RMC fields, in order, are fix status, latitude, hemisphere,
        /// longitude, hemisphere, speed and course. Tests compare rebuilt RMC text and latitudes
        /// against this string.
        /// </summary>
        private const string Rmc = "A,3219.1001,N,03452.2002,E,012.50,090.00";
        /// <summary>
        /// Fixed times, rather than the clock, make repeated helper calls such as Gps(77) or Zone()
        /// build identical messages. The tests rely on this when they take the type id from one
        /// instance and the buffer from another.
        /// </summary>
        private static readonly DateTime MsgTime = new DateTime(2026, 1, 2, 3, 4, 5, DateTimeKind.Utc);
        /// <summary>
        /// The receive time differs from the message time by three seconds, so a message that
        /// swapped or dropped one of the two times fails the time assertions.
        /// </summary>
        private static readonly DateTime RcvTime = MsgTime.AddSeconds(3);
        /// <summary>
        /// This is the shared factory instance; every test builds and parses messages through it.
        /// </summary>
        private static readonly AppMessageFactory Factory = AppMessageFactory.Factory;

        /// <summary>
        /// The factory test reads back trip 5 and GPS serial number 9 from this message.
        /// </summary>
        private static GPSMessage Gps(uint unitId) => new GPSMessage(MsgTime, RcvTime, unitId, 5, Rmc, 9);

        /// <summary>
        /// The factory test reads back zone 12, alert group 2, DB version 7 and correlation id
        /// "corr-1", which shows that each field keeps its place in the buffer.
        /// </summary>
        private static AlertZoneAlertOccurrenceMessage Zone() =>
            new AlertZoneAlertOccurrenceMessage(MsgTime, RcvTime, 77, 3, 40000, 12, 2, 7, new GPSInfo(Rmc, 1), "corr-1");

        /// <summary>
        /// The reset cause is read back after the binary round trip, which checks that the enum
        /// survives the buffer.
        /// </summary>
        private static DeviceResetMessage Reset() => new DeviceResetMessage(MsgTime, RcvTime, 77, 3, DeviceResetCause.EXTERNAL_RESET);

        /// <summary>
        /// The factory test reads back battery level 88, short code "BC1" and firmware version 3.
        /// </summary>
        private static BeaconBatteryLevelMessage Beacon() => new BeaconBatteryLevelMessage(MsgTime, RcvTime, 77, 3, 88, "BC1");

        /// <summary>
        /// Live idling takes a data object instead of constructor arguments. The protobuf test
        /// reads back unit 77, trip 5, session 2, duration 120, status 1 and latitude 32.3 from it.
        /// </summary>
        private static LiveIdlingMessage Idling() => new LiveIdlingMessage(new LiveIdlingData
        {
            UnitId = 77, TripId = 5, UnitSessionSN = 2, MessageTime = MsgTime, MessageReceiveTime = RcvTime,
            EventDuration = 120, IdlingSerialNumber = 4, LiveIdlingStatus = 1,
            Location = new LocationInfo { Latitude = 32.3, Longitude = 34.8, SpeedKmh = 0, Timestamp = MsgTime }
        });

        [Fact]
        public void Factory_builds_messages_by_type_id_and_from_their_buffer()
        {
            // For each message, the type id alone must give an instance of the same type. The id
            // together with the buffer must give a copy whose buffer, both times and routing key
            // (the unit id 77) match.
            foreach (IBaseMessage msg in new IBaseMessage[] { Gps(77), Zone(), Reset(), Beacon() })
            {
                Assert.IsType(msg.GetType(), Factory.GetMessage(msg.MessageTypeId));

                IBaseMessage copy = Factory.GetMessage(msg.MessageTypeId, msg.Buffer);
                Assert.IsType(msg.GetType(), copy);
                Assert.Equal(msg.Buffer, copy.Buffer);
                Assert.Equal(MsgTime, copy.MessageTime);
                // The cast needs every message in this list to derive from BaseUnitMessage.
                Assert.Equal(RcvTime, ((BaseUnitMessage)copy).MessageReceiveTime);
                Assert.Equal(77u, copy.RoutingKey);
            }

            // Gps(77) is called twice, once for the type id and once for the buffer; the fixed
            // times make both calls agree.
            var gps = (GPSMessage)Factory.GetMessage(Gps(77).MessageTypeId, Gps(77).Buffer);
            Assert.Equal(5, gps.TripId);
            // The expected latitude comes from parsing the same RMC text in a fresh GPSInfo, so
            // the round trip is checked without hard-coding the scaled value.
            Assert.Equal(new GPSInfo(Rmc, 9).Latitude, gps.GPS.Latitude);
            Assert.Equal(9, gps.GPS.SN);

            var zone = (AlertZoneAlertOccurrenceMessage)Factory.GetMessage(Zone().MessageTypeId, Zone().Buffer);
            // Assert.Equal on object arrays compares the elements one by one with Equals, and a
            // boxed byte never equals a boxed int. Each property is therefore cast to int before
            // it is compared with the int literals.
            Assert.Equal(new object[] { 12, 2, 7, "corr-1" }, new object[] { (int)zone.ZoneId, (int)zone.AlertGroup, (int)zone.DBVersion, zone.CorrelationId });
            Assert.Equal(Rmc, zone.Location.RMC);

            Assert.Equal(DeviceResetCause.EXTERNAL_RESET, ((DeviceResetMessage)Factory.GetMessage(Reset().MessageTypeId, Reset().Buffer)).ResetCause);

            var beacon = (BeaconBatteryLevelMessage)Factory.GetMessage(Beacon().MessageTypeId, Beacon().Buffer);
            // Like the zone check, this one depends on the boxed types matching: 88 and 3 are
            // compared as ints.
            Assert.Equal(new object[] { 88, "BC1", 3 }, new object[] { beacon.BatteryLevel, beacon.BeaconShortCode, beacon.UnitFirmwareVersion });
        }

        [Fact]
        public void Xml_round_trip_rebuilds_the_buffer()
        {
            // MobileMonitoring's text field takes the text's length when the message read back is filled.
            var monitoring = new SOLRINEX.Framework.Protocol.App.Messages.Unit.Maintenance.MobileMonitoringMessage(
                MsgTime, RcvTime, 77, 5960, "2.1.0", 7, 1, 2, 3, 4, "cpu=5;mem=40");
            foreach (IBaseMessage msg in new IBaseMessage[] { Gps(77), Zone(), Reset(), Beacon(), Idling(), monitoring })
            {
                // Each message gets its own stream, so a leftover of one message's XML cannot
                // reach the next.
                var ms = new MemoryStream();
                msg.Serialize(MessageSerialazationType.Xml, ms);
                // Serialize leaves the position at the end of what it wrote. Without the rewind,
                // reading would start past the XML.
                ms.Position = 0;

                // Deserialization takes the type id as well as the stream and the format. Equal
                // buffers show that every field came back from the XML.
                IBaseMessage back = Factory.DeserializeMessage(msg.MessageTypeId, ms, MessageSerialazationType.Xml);
                Assert.IsType(msg.GetType(), back);
                Assert.Equal(msg.Buffer, back.Buffer);
            }
        }

        [Fact]
        public void Older_and_newer_session_messages_round_trip_in_binary_and_xml()
        {
            // One GPSInfo, with serial number 3, is shared by several messages; the tampering
            // message takes it three times.
            var gpsInfo = new GPSInfo(Rmc, 3);
            // The GPSExt, wrong-driver-key and rest-period messages are built with unit session
            // number 6, which the checks below read back.
            var messages = new IBaseMessage[]
            {
                new GPSExtMessage(MsgTime, RcvTime, 77, 5, 6, Rmc, 9, 90, 50, SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.GPSs.VehicleType.TRUCK),
                new WrongDriverKeyMessage(MsgTime, RcvTime, 77, 3, 5, 6, gpsInfo, 4, SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.DriverKeyType.RFID, "00A1B2", "c-9"),
                new DriverRestPeriodUnitMessage(MsgTime, RcvTime, 77, 3, 5, 6, gpsInfo, 45, 30, 5),
                new MobileTamperingMessage(MsgTime, RcvTime, 77, 3, 5, 6, 1, "drv", gpsInfo, gpsInfo, gpsInfo)
            };

            foreach (IBaseMessage msg in messages)
            {
                // Binary round trip: the copy's buffer must equal the original's.
                Assert.Equal(msg.Buffer, Factory.GetMessage(msg.MessageTypeId, msg.Buffer).Buffer);

                var ms = new MemoryStream();
                msg.Serialize(MessageSerialazationType.Xml, ms);
                ms.Position = 0;
                // The same message must also come back from XML with an identical buffer.
                Assert.Equal(msg.Buffer, Factory.DeserializeMessage(msg.MessageTypeId, ms, MessageSerialazationType.Xml).Buffer);
            }

            var rest = (DriverRestPeriodUnitMessage)Factory.GetMessage(messages[2].MessageTypeId, messages[2].Buffer);
            // The boxed types matter here: both rest periods are compared as short. The previous
            // session number is 5 and the current one is 6.
            Assert.Equal(new object[] { 6, (short)45, (short)30, 5 }, new object[] { rest.UnitSessionSN, rest.RestPeriodPolicyInMin, rest.DriverRestPeriodInMin, rest.PreviousUnitSessionSN });
            var key = (WrongDriverKeyMessage)Factory.GetMessage(messages[1].MessageTypeId, messages[1].Buffer);
            // The session number is read through IUnitSessionMessage. The valid trip id shows that
            // trip 5 was carried.
            Assert.Equal(new object[] { "c-9", 6, true }, new object[] { key.CorrelationId, ((SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.IUnitSessionMessage)key).UnitSessionSN, key.IsTripIdValid });
        }

        [Fact]
        public void Backing_data_compares_and_hashes_its_own_fields()
        {
            var start = new BackingStartData { UnitId = 9, TimeParkedSeconds = 30 };
            // These two items differ only in TimeParkedSeconds, which is enough to make them
            // unequal.
            Assert.False(start.Equals((object)new BackingStartData { UnitId = 9, TimeParkedSeconds = 40 }));
            // The two equal instances hash alike, so the set keeps a single entry.
            Assert.Single(new System.Collections.Generic.HashSet<object> { start, new BackingStartData { UnitId = 9, TimeParkedSeconds = 30 } });
            var end = new LocationInfo { Latitude = 1.5 };
            // An EndLocation on one side and none on the other also makes two items unequal.
            Assert.False(new BackingData { UnitId = 9, EndLocation = end }.Equals((object)new BackingData { UnitId = 9 }));
        }

        [Fact]
        public void Bulk_of_several_messages_reads_back()
        {
            // The bulk mixes three message types, and the GPS message carries unit 1 instead of
            // 77, so each element can be told apart.
            var bulk = new AppBulkMessage(new IBaseMessage[] { Gps(1), Reset(), Idling() });

            var back = (AppBulkMessage)Factory.GetMessage(bulk.MessageTypeId, bulk.Buffer);
            // The types must come back in the order they went in.
            Assert.Equal(new[] { typeof(GPSMessage), typeof(DeviceResetMessage), typeof(LiveIdlingMessage) }, back.Select(m => m.GetType()));
            // The first element is the GPS message, so the cast succeeds, and its unit id 1 shows
            // that the elements were not mixed up.
            Assert.Equal(1u, back.Cast<GPSMessage>().First().UnitId);
            // Index 1 is the reset message; its message time must survive inside the bulk.
            Assert.Equal(MsgTime, back.GetMessage(1).MessageTime);
        }

        [Fact]
        public void Over_speed_end_carries_its_locations_as_a_bulk()
        {
            var vehicle = SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.GPSs.VehicleType.CAR;
            // Worked example: the locations run at 10, 90 and 40 knots, one second apart, with
            // serial numbers 0, 1 and 2. The speed is written with three integer digits and two
            // decimals, for example 090.00, as in the RMC constant.
            var locations = new[] { 10, 90, 40 }.Select((knots, i) => new GPSExtMessage(MsgTime.AddSeconds(i), RcvTime, 77, 5, 6,
                string.Format("A,3219.1001,N,03452.2002,E,{0:000.00},090.00", knots), (ushort)i, 90, 50, vehicle)).ToList();
            // The speed limit is 80 and the highway flag is true. The locations travel inside the
            // message as a bulk.
            var msg = new SOLRINEX.Framework.Protocol.App.Messages.Unit.Maneuver.MnvOverSpeedLimitEndMessage(MsgTime, RcvTime, 77, 5, 6, locations, 80, true);

            var back = (SOLRINEX.Framework.Protocol.App.Messages.Unit.Maneuver.MnvOverSpeedLimitEndMessage)Factory.GetMessage(msg.MessageTypeId, msg.Buffer);
            Assert.Equal(3, back.SpeedLocations.Count);
            // The maximum speed is the one taken from the middle location (90 knots).
            Assert.Equal(locations[1].GPS.Speed, back.MaxSpeed);
            // The maximum-speed time is the middle location's time, one second after MsgTime.
            Assert.Equal(MsgTime.AddSeconds(1), back.MaxSpeedTime);
            // The end time read back is the last location's time, MsgTime plus two seconds, with
            // two minutes added.
            Assert.Equal(MsgTime.AddSeconds(2).AddMinutes(2), back.EndTime);

            var ms = new MemoryStream();
            msg.Serialize(MessageSerialazationType.Xml, ms);
            ms.Position = 0;
            Assert.Equal(msg.Buffer, Factory.DeserializeMessage(msg.MessageTypeId, ms, MessageSerialazationType.Xml).Buffer);
        }

        [Fact]
        public void GPSExt_and_over_speed_end_answer_the_session_number_they_carry_once()
        {
            var gpsExt = new GPSExtMessage(MsgTime, RcvTime, 77, 5, 6, Rmc, 9, 90, 50, SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.GPSs.VehicleType.CAR);
            // The over-speed message carries session 7, while the GPSExt it contains carries
            // session 6. The loop below checks that each message reports only its own number.
            var overSpeed = new SOLRINEX.Framework.Protocol.App.Messages.Unit.Maneuver.MnvOverSpeedLimitEndMessage(MsgTime, RcvTime, 77, 5, 7, new[] { gpsExt }, 80, true);
            foreach (var msg in new IBaseMessage[] { gpsExt, overSpeed })
            {
                var back = (SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.IUnitSessionMessage)Factory.GetMessage(msg.MessageTypeId, msg.Buffer);
                // Both the number and its valid flag are checked.
                Assert.Equal(new object[] { msg == gpsExt ? 6 : 7, true }, new object[] { back.UnitSessionSN, back.IsUnitSessionSNValid });
            }

            // Times (16), unit id and firmware (8), trip (8), GPS (19), session number (2), thresholds (4), vehicle type (1).
            Assert.Equal(58, gpsExt.Buffer.Length);
            // Times, unit id and firmware, trip, session number (2), speed limit (2), highway flag (1), then the locations.
            Assert.Equal(37 + new AppBulkMessage(new[] { gpsExt }).Buffer.Length, overSpeed.Buffer.Length);
        }

        [Fact]
        public void Protobuf_event_message_round_trip()
        {
            LiveIdlingMessage msg = Idling();

            // The protobuf-backed message is rebuilt from its binary buffer just like the
            // fixed-layout messages.
            var back = (LiveIdlingMessage)Factory.GetMessage(msg.MessageTypeId, msg.Buffer);
            Assert.IsType<LiveIdlingData>(back.Data);
            // The literal suffixes and casts match the property types, which the boxed comparison
            // needs: unit id uint, trip id long, duration ushort, status byte.
            Assert.Equal(new object[] { 77u, 5L, 2, (ushort)120, (byte)1 }, new object[] { back.UnitId, back.TripId, back.UnitSessionSN, back.Data.EventDuration, back.Data.LiveIdlingStatus });
            Assert.Equal(32.3, back.Data.Location.Latitude);
            Assert.Equal(MsgTime, back.MessageTime);
            Assert.Equal(77u, back.RoutingKey);
            // Both the trip id and the session number given to the data object must be flagged
            // valid.
            Assert.True(back.IsTripIdValid && back.IsUnitSessionSNValid);
        }

        [Fact]
        public void Headway_severity_folds_type2_members_and_reads_others_as_none()
        {
            // A type2 member that is set reads back as its plain counterpart.
            var data = new MEHeadwayData { Severity = ManoeuvreSeverity.Information_type2 };
            Assert.Equal(ManoeuvreSeverity.Information, data.Severity);
            data.Severity = ManoeuvreSeverity.Icon_And_Text_Warning_type2;
            Assert.Equal(ManoeuvreSeverity.Icon_And_Text_Warning, data.Severity);
            // RED is not one of the folded headway severities, so it reads back as NONE.
            data.Severity = ManoeuvreSeverity.RED;
            Assert.Equal(ManoeuvreSeverity.NONE, data.Severity);
        }

        [Fact]
        public void Type_names_and_ids_look_each_other_up()
        {
            IBaseMessage gps = Gps(1);
            // The type ids are fixed constants, so a change to the id table shows up here.
            Assert.Equal(0x10230007, gps.MessageTypeId);
            Assert.Equal("App.UNIT.GPS.GPS", Factory.GetMessageTypeName(gps.MessageTypeId));
            // The name lookup ignores the surrounding spaces and the letter case.
            Assert.Equal(gps.MessageTypeId, Factory.GetMessageTypeId(" app.unit.gps.gps "));
            Assert.Equal(0x17F00002, AppMessageFactory.Messages.General.Bulk.MessageTypeId);
            Assert.Equal(0x10220008, AppMessageFactory.Messages.Unit.Maneuver.OverSpeedLimitEnd.MessageTypeId);
            Assert.Equal(0x10252001, Reset().MessageTypeId);
        }

        [Fact]
        public void Unit_command_metadata_says_which_major_versions_build_it()
        {
            // The metadata comes from an extension method on the command value.
            var meta = UnitCommand.ResetBuffer.GetMetadata();

            Assert.Equal("ResetBuffer", meta.CommandName);
            Assert.False(meta.IsMajorVersionSupported(MajorVersionType.V4));
            Assert.True(meta.IsMajorVersionSupported(MajorVersionType.V5));
            Assert.True(meta.IsMajorVersionSupported(MajorVersionType.V6));
            // V57 is rejected outright instead of being answered false.
            Assert.Throws<ArgumentOutOfRangeException>(() => meta.IsMajorVersionSupported(MajorVersionType.V57));
            Assert.False(UnitCommand.SoftwareReset.GetMetadata().IsV5Supported);
            // The value 3 has no metadata, so the lookup throws the app protocol exception.
            Assert.Throws<SOLRINEXProtocolAppException>(() => ((UnitCommand)3).GetMetadata());
        }

        [Fact]
        public void Unknown_id_or_name_is_an_app_protocol_error()
        {
            // Every lookup by an unknown id or name, with or without an empty buffer, raises the
            // app protocol exception instead of returning null.
            Assert.Throws<SOLRINEXProtocolAppException>(() => Factory.GetMessage(0x10FFFFFF));
            Assert.Throws<SOLRINEXProtocolAppException>(() => Factory.GetMessage(0x10FFFFFF, new byte[0]));
            Assert.Throws<SOLRINEXProtocolAppException>(() => Factory.GetMessageTypeName(0x10FFFFFF));
            Assert.Throws<SOLRINEXProtocolAppException>(() => Factory.GetMessageTypeId("App.NO.Such"));
        }
    }
}
