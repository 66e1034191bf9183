/*
 * Checks the unit message factory against frames assembled byte by byte with the UnitWire helpers
 * and the local U2H and Generic builders: each frame is parsed through the shared Factory
 * singleton, its typed fields are read, and the same bytes are rebuilt by name or constructor,
 * round-tripped through XML or binary serialization, or looked up by type id. Other tests cover
 * firmware-to-release mapping, unit parameter read and write requests, bulk packing and VSP zlib
 * data. The fixed values below (UNIT_ID, Time, TimeBytes, session 0x0203, message number 7) recur
 * across many frames and expected buffers, so changing one changes every expectation built from
 * it. One test swaps the thread culture and restores it in a finally block.
 */
using System;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Threading;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.Factory;
using SOLRINEX.Framework.Protocol.Unit.Interface.Exceptions;
using SOLRINEX.Framework.Protocol.Unit.Interface.Factory;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.H2U;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.Message;
using SOLRINEX.Framework.Protocol.Unit.Messages;
using SOLRINEX.Framework.Protocol.Unit.Messages.General;
using SOLRINEX.Framework.Protocol.Unit.v5.ComponentAce;
using SOLRINEX.Framework.Protocol.Unit.v5.Messages.H2U;
using SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H;
using Xunit;
using static Solrinex.Tests.UnitWire;
using Location = SOLRINEX.Framework.Protocol.Unit.v5.Message.Field.Location;

namespace Solrinex.Tests
{
    /// <summary>
    /// Unit protocol (010/011, firmware line v5): buffers are made by hand from the wire layout.
    /// U2H: "#DS" | unit id (4) | data length (2) | command | data | XOR of all previous bytes.
    /// H2U: "#DS" | data length (2) | command | data | XOR. The data length counts the checksum.
    /// </summary>
    public class UnitTests
    {
        /// <summary>
        /// All tests share this one factory instance, so the type id and serializer registrations
        /// one test triggers are also present for the others.
        /// </summary>
        private static readonly UnitMessageFactory Factory = UnitMessageFactory.Factory;
        /// <summary>
        /// Each of the four bytes differs, so reading them in the wrong order gives a different id
        /// and the UnitId asserts fail.
        /// </summary>
        private const uint UNIT_ID = 0x01020304;
        /// <summary>
        /// The firmware used when building GPS frames by name and when asking for an unknown H2U
        /// command; it resolves to a 5.9 release.
        /// </summary>
        private const int FW = 5936;
        /// <summary>
        /// The expected decoded time stamp for every frame that carries TimeBytes, LocationBytes or
        /// UnixTime.
        /// </summary>
        private static readonly DateTime Time = new DateTime(2024, 3, 15, 10, 30, 0);
        /// <summary>
        /// Time as the six wire bytes year within the century, month, day, hour, minute and second,
        /// so 24 stands for the year of Time.
        /// </summary>
        private static readonly byte[] TimeBytes = { 24, 3, 15, 10, 30, 0 };

        #region Wire helpers

        /// <summary>
        /// Wraps U2HFrame with UNIT_ID as the default, so the length field is always data.Length +
        /// 1 to count the trailing XOR byte.
        /// </summary>
        private static byte[] U2H(byte cmd, byte[] data, uint unitId = UNIT_ID)
        {
            return U2HFrame(unitId, cmd, data);
        }

        /// <summary>
        /// Generic command (0x66): control bit, message number, session (2), time stamp (6),
        /// structure type (2) and a 2-byte header checksum over bytes 3-21, then the structure.
        /// </summary>
        private static byte[] Generic(short structureType, byte[] structure, uint unitId = UNIT_ID)
        {
            // Data length 14 counts control bit, message number, session (2), time stamp (6),
            // structure type (2) and header checksum (2); the structure follows and the final + 1
            // is the XOR byte. The control bit 1, message number 7 and session 0x0203 fixed here
            // must match the constructor arguments of the messages built later for comparison.
            byte[] head = Encoding.ASCII.GetBytes("#DS").Concat(BE(unitId, 4)).Concat(BE(14 + structure.Length + 1, 2))
                .Concat(new byte[] { 0x66, 1, 7 }).Concat(BE(0x0203, 2)).Concat(TimeBytes).Concat(BE(structureType, 2)).ToArray();
            // head is 22 bytes (0-21) at this point, and the two checksum bytes start from unit id
            // bytes 3 and 4.
            var headerChecksum = new[] { head[3], head[4] };
            // Walks the odd indexes 5, 7 … 21 into byte 0 and the even indexes 6, 8 … 20 into byte
            // 1, so byte 0 ends as the XOR of bytes 3, 5 … 21 and byte 1 as the XOR of bytes 4, 6
            // … 20.
            for (int i = 5; i < 22; i += 2)
            {
                headerChecksum[0] ^= head[i];
                // Stops at 21 because head[22] does not exist yet; index 21, the low
                // structure-type byte, goes only into byte 0.
                if (i < 21)
                    headerChecksum[1] ^= head[i + 1];
            }
            // The header checksum sits between the header and the structure, and Seal then appends
            // the whole-frame XOR over all of it.
            return Seal(head.Concat(headerChecksum).Concat(structure).ToArray());
        }

        /// <summary>
        /// Exactly 43 characters, so the GPS data is 43 + 6 time bytes = 49 and its length field is
        /// 50, the value ExtractDataLength must report.
        /// </summary>
        private static readonly string Rmc = "$GPRMC,103000,A,3203.1234,N,03448.5678,E,12"; // RMC field: 43 characters

        private static byte[] GpsBuffer()
        {
            // Command 12 carries the RMC text followed by the six time bytes; rebuilding by name
            // with FW must give these same bytes.
            return U2H(12, Encoding.ASCII.GetBytes(Rmc).Concat(TimeBytes).ToArray());
        }

        /// <summary>2024-03-15 10:30:00 UTC as Unix seconds, big-endian.</summary>
        private static readonly byte[] UnixTime = BE(1710498600, 4);

        /// <summary>The 19-byte location: lat, lon, speed, heading, distance, sats, HDOP, Unix time.</summary>
        private static readonly byte[] LocationBytes = BE(32500000, 4).Concat(BE(34250000, 4)).Concat(BE(5000, 2)).Concat(new byte[] { 45 })
            .Concat(BE(120, 2)).Concat(new byte[] { 9, 15 }).Concat(UnixTime).ToArray();

        /// <summary>
        /// Builds a v5 U2H type name such as "Unit.V5.U2H.TripHealth" and resolves it; a misspelt
        /// name is a factory failure, not a compile error.
        /// </summary>
        private static int TypeId(string sName) => Factory.GetMessageTypeId("Unit.V5.U2H." + sName);

        private static byte[] IgnitionBuffer()
        {
            // Structure type 3 selects the ignition message: status 1, power sample 12345 as four
            // bytes, then the ignition time stamp.
            return Generic(3, new byte[] { 1 }.Concat(BE(12345, 4)).Concat(TimeBytes).ToArray());
        }

        #endregion

        [Fact]
        public void ParsesU2HBuffersIntoTypedMessagesAndBuildsTheSameBytes()
        {
            byte[] gpsBuffer = GpsBuffer();
            // The factory picks U2HGPSMessage from command 12 alone; no type id or firmware is
            // given on this path.
            var gps = (U2HGPSMessage)Factory.GetMessage(MessageDirection.U2H, gpsBuffer);
            Assert.True(gps.IsValid);
            Assert.Equal(UNIT_ID, gps.UnitId);
            Assert.Equal(Rmc, gps.GPSRMC);
            Assert.Equal(Time, gps.TimeStamp);
            // Building by name must reproduce the parsed frame exactly, which also checks the
            // length field and checksum the factory computes.
            Assert.Equal(gpsBuffer, Factory.GetMessage(MessageDirection.U2H, FW, "GPS", UNIT_ID, Rmc, Time).Buffer);

            // Generic commands share id 0x66; the structure type picks the message.
            byte[] ignitionBuffer = IgnitionBuffer();
            // Command 0x66 alone does not decide the class here; the structure type 3 inside the
            // frame does.
            var ignition = (U2HIgnitionMessage)Factory.GetMessage(MessageDirection.U2H, ignitionBuffer);
            Assert.True(ignition.IsValid);
            Assert.Equal(1, ignition.IgnitionStatus);
            Assert.Equal(12345, ignition.PowerSample);
            Assert.Equal(Time, ignition.IgnitionTimeStamp);
            // Arguments are unit id, control bit, message number, session, header time, status,
            // power sample and ignition time, with the first four matching what Generic writes.
            Assert.Equal(ignitionBuffer, new U2HIgnitionMessage(UNIT_ID, 1, 7, 0x0203, Time, 1, 12345, Time).Buffer);

            byte[] key = { 1, 2, 3, 4, 5, 6, 7, 8 };
            // Structure type 2 with a leading byte 1, the key type 9, then the eight key bytes.
            byte[] driverKeyBuffer = Generic(2, new byte[] { 1, 9 }.Concat(key).ToArray());
            var driverKey = (IU2HDriverKeyMessage)Factory.GetMessage(MessageDirection.U2H, driverKeyBuffer);
            Assert.True(driverKey.IsValid);
            Assert.Equal(key, driverKey.KeyCode);
            Assert.Equal(9, driverKey.KeyType);
        }

        [Fact]
        public void EveryU2HTypeIdGivesAnEmptyMessageThatReadsBackFromXml()
        {
            // v4 SessionStatistics has no layout; v5 GenericCommand and v6 RFID name no class.
            var noClass = new[] { "Unit.V4.U2H.SessionStatistics", "Unit.V5.U2H.GenericCommand", "Unit.V6.U2H.RFID" };
            // Distinct guards against enum members sharing a value, and NONE and MASK are skipped
            // because they are not versions with minor releases.
            var typeIds = Enum.GetValues(typeof(MajorVersionType)).Cast<MajorVersionType>().Distinct()
                .Where(v => v != MajorVersionType.NONE && v != MajorVersionType.MASK)
                .SelectMany(v => Factory.GetMajorVersion(v).MinorVersions)
                .Select(minor => (BaseDirectedMessages)minor.U2HMessages)
                .SelectMany(u2h => u2h.ListCommands().ToList().Select(name => BaseUnitMessage.GetMessageTypeId(u2h.MajorVerType, u2h[name])))
                .Distinct().ToList();
            // A floor on the count so an enumeration that silently yields too few ids cannot pass
            // the loop below vacuously.
            Assert.True(typeIds.Count > 150);
            // The three names in noClass resolve to type ids without a class, so they are left out
            // of the loop.
            foreach (int typeId in typeIds.Where(id => !noClass.Contains(Factory.GetMessageTypeName(id))))
            {
                // GetMessage(typeId) without a buffer must give a non-null default message; the
                // type name is the assert message so a failure points at the command.
                IBaseMessage empty = Factory.GetMessage(typeId);
                Assert.True(empty != null, Factory.GetMessageTypeName(typeId));
                // Even the default message must write XML that rebuilds an identical buffer.
                Assert.Equal(empty.Buffer, XmlRoundTrip(empty).Buffer);
            }
        }

        [Fact]
        public void TextFieldsReadBackFromXmlAtTheLengthOfTheirText()
        {
            // TripHealth: SSN, the text, Unix time; the RF reports: SSN, the text, the location.
            byte[] tripHealth = U2H(166, BE(7, 2).Concat(Encoding.ASCII.GetBytes("fuel=12;rpm=900")).Concat(UnixTime).ToArray());
            // 2 + 15 + 4 data bytes; the text has no length field, so its 15 characters come from
            // the frame length minus the fixed fields.
            var trip = (U2HTripHealthMessage)AssertReadsBackFromXml(TypeId("TripHealth"), tripHealth);
            Assert.Equal("fuel=12;rpm=900", trip.TripHealthData);
            Assert.True(trip.IsValid);

            // Here the text is followed by the 19-byte location instead of a bare Unix time, so
            // its length is what remains after SSN and location.
            byte[] nodeHealth = U2H(136, BE(7, 2).Concat(Encoding.ASCII.GetBytes("node=3;rssi=-70")).Concat(LocationBytes).ToArray());
            Assert.Equal("node=3;rssi=-70", ((U2HRFNodeHealthMessage)AssertReadsBackFromXml(TypeId("RFNodeHealth"), nodeHealth)).RFNodeHealth);
            byte[] netDiag = U2H(138, BE(7, 2).Concat(Encoding.ASCII.GetBytes("hops=2")).Concat(LocationBytes).ToArray());
            Assert.Equal("hops=2", ((U2HRFNetDiagnosticsMessage)AssertReadsBackFromXml(TypeId("RfNetDiagnostics"), netDiag)).RFNetDiag);
        }

        [Fact]
        public void ReportsReadFromTheirFramesReadBackFromXml()
        {
            // LiveIdlingStatus: SSN, idling serial number, duration, Unix time.
            var idling = (U2HLiveIdlingStatusMessage)AssertReadsBackFromXml(TypeId("LiveIdlingStatus"),
                U2H(161, BE(7, 2).Concat(BE(3, 2)).Concat(BE(120, 2)).Concat(UnixTime).ToArray()));
            // Fields are SSN 7, idling serial number 3, duration 120 and Unix time; 120 is the
            // third two-byte field.
            Assert.Equal(120, idling.EventDuration);
            Assert.Equal(Time, idling.TimeStamp);

            // VideoRecordButton: SSN, key type, key (8), lat, lon, speed (2), heading/2, Unix time.
            byte[] key = { 1, 2, 3, 4, 5, 6, 7, 8 };
            // Heading is one byte, so the data is 2 + 1 + 8 + 4 + 4 + 2 + 1 + 4 = 26 bytes.
            var video = (U2HVideoRecordButtonMessage)AssertReadsBackFromXml(TypeId("VideoRecordButton"),
                U2H(167, BE(7, 2).Concat(new byte[] { 1 }).Concat(key).Concat(BE(32500000, 4)).Concat(BE(34250000, 4))
                                 .Concat(BE(50, 2)).Concat(new byte[] { 45 }).Concat(UnixTime).ToArray()));
            Assert.Equal(key, video.DriverKey);

            // AggregatedGPS: SSN, the 16-byte anchor (lat, lon, speed, heading/2, distance, Unix time),
            // the latitude and longitude scales, then 5-byte offset records.
            byte[] offsets = { 1, 2, 30, 40, 5, 3, 4, 31, 41, 6 };
            // The anchor speed and heading are the single bytes 50 and 45, then the scales 10 and
            // 20 precede the two 5-byte records in offsets.
            var aggregated = (U2HAggregatedGPSMessage)AssertReadsBackFromXml(TypeId("AggregatedGPS"),
                U2H(144, BE(7, 2).Concat(BE(32500000, 4)).Concat(BE(34250000, 4)).Concat(new byte[] { 50, 45 }).Concat(BE(120, 2))
                                 .Concat(UnixTime).Concat(new byte[] { 10, 20 }).Concat(offsets).ToArray()));
            // The ten offset bytes come back unparsed as the raw data.
            Assert.Equal(offsets, aggregated.AggregatedRawData);
            // 20 is the second scale byte, the one after 10.
            Assert.Equal(20, aggregated.AggregatedLonLGD);
            // The anchor latitude 32500000 read as millionths of a degree.
            Assert.Equal(32.5, aggregated.AnchorLocationData.Latitude);

            // RegisterUnitIMEI (v5, and v6 with v5's class): firmware, IMEI hash (16), IMSI (20) and
            // serial number (10) padded with spaces, time stamp.
            byte[] imei = U2H(0x70, BE(5960, 4).Concat(Enumerable.Range(1, 16).Select(i => (byte)i))
                                     .Concat(Encoding.ASCII.GetBytes("425010123456789".PadRight(20) + "SN1234".PadRight(10)))
                                     .Concat(TimeBytes).ToArray());
            // Both names resolve to type ids whose class is U2HRegisterUnitIMEIMessage, so the
            // same command 0x70 frame must read and round-trip under each.
            foreach (string sName in new[] { "Unit.V5.U2H.RegisterUnitIMEI", "Unit.V6.U2H.RegisterUnitIMEI" })
                Assert.Equal(5960, ((U2HRegisterUnitIMEIMessage)AssertReadsBackFromXml(Factory.GetMessageTypeId(sName), imei)).FirmwareVersion);
        }

        [Fact]
        public void RfidIsAV5MessageWithItsFourByteUnitId()
        {
            // RFID (structure type 4): auto-associate, key type, key (8), battery level, debug info.
            byte[] key = { 1, 2, 3, 4, 5, 6, 7, 8 };
            // Structure type 4 with unit id 0x01ABCDEF, whose high byte is nonzero, so all four
            // unit id bytes are checked.
            byte[] frame = Generic(4, new byte[] { 1, 1 }.Concat(key).Concat(new byte[] { 77, 3 }).ToArray(), 0x01ABCDEF);
            var rfid = (U2HRFIDMessage)Factory.GetMessage(MessageDirection.U2H, frame);
            // The parsed id must match all four bytes, not just the low ones.
            Assert.Equal(0x01ABCDEFu, rfid.UnitId);
            Assert.Equal(77, rfid.BatteryLevel);

            // Reading by the parsed type id, then through XML, must give back the frame and the v5
            // RFID type name, not the unnamed v6 entry.
            var back = (U2HRFIDMessage)AssertReadsBackFromXml(rfid.MessageTypeId, frame);
            Assert.Equal("Unit.V5.U2H.RFID", back.MessageType);
            Assert.Equal(key, back.KeyBuffer);
            // Built by name for firmware 5349 with control bit 1, message number 7 and session
            // 0x0203, the same values Generic writes, followed by auto-associate, key type, key,
            // battery level and debug info.
            Assert.Equal(frame, Factory.GetMessage(MessageDirection.U2H, 5349, "RFID", 0x01ABCDEFu, (byte)1, (byte)7, (ushort)0x0203, Time,
                                                   (byte)1, key, (byte)77, (byte)3).Buffer);
        }

        [Fact]
        public void ReadsCommandsThatOnlyOlderReleasesKnow()
        {
            // BinaryGPS comes with 5.3.7.0; the 5.9 releases (the newest) branch off before it.
            Assert.False(Factory.GetMinorVersion(5936).U2HMessages.IsCommandSupported((byte)21));
            // SSN 0x0102, latitude, longitude, speed 5056, heading 45 and Unix time 1710498600, 17
            // data bytes in all.
            byte[] buffer = U2H(21, BE(0x0102, 2).Concat(BE(32051234, 4)).Concat(BE(34809463, 4)).Concat(BE(5056, 2))
                                    .Concat(new byte[] { 45 }).Concat(BE(1710498600, 4)).ToArray());
            var binaryGps = (IU2HBinaryGPSMessage)Factory.GetMessage(MessageDirection.U2H, buffer);
            Assert.True(binaryGps.IsValid);
            Assert.Equal(32051234, binaryGps.Latitude);
            Assert.Equal(34809463, binaryGps.Longitude);
            // 1710498600 Unix seconds decode to the same instant as Time.
            Assert.Equal(new DateTime(2024, 3, 15, 10, 30, 0), binaryGps.TimeStamp);
            Assert.Equal("Unit.V5.U2H.BinaryGPS", Factory.GetMessageTypeName(binaryGps.MessageTypeId));
            // Looking up by the type id gives the concrete v5 class, matching what the
            // direction-only parse returned.
            Assert.IsType<U2HBinaryGPSMessage>(Factory.GetMessage(binaryGps.MessageTypeId, buffer));
            Assert.Equal(binaryGps.MessageTypeId, Factory.GetMessageTypeId("Unit.V5.U2H.BinaryGPS"));
        }

        [Fact]
        public void ATimeStampSetOnAReportReachesItsBufferAndItsXmlReadsBackUnderAnotherCulture()
        {
            // RFNodeHealth: SSN, the text, the location, whose time is the report's time.
            var nodeHealth = (U2HRFNodeHealthMessage)Factory.GetMessage(MessageDirection.U2H,
                U2H(136, BE(7, 2).Concat(Encoding.ASCII.GetBytes("node=3")).Concat(LocationBytes).ToArray()));
            // Setting TimeStamp must rewrite the location's time bytes inside Buffer, as the
            // reparse below shows.
            nodeHealth.TimeStamp = Time.AddDays(1);
            Assert.Equal(Time.AddDays(1), ((U2HRFNodeHealthMessage)Factory.GetMessage(MessageDirection.U2H, nodeHealth.Buffer)).TimeStamp);

            // BinaryGPS: SSN, lat, lon, speed, heading, Unix time; its time is an attribute of its own.
            var binaryGps = Factory.GetMessage(MessageDirection.U2H, U2H(21, BE(0x0102, 2).Concat(BE(32051234, 4)).Concat(BE(34809463, 4))
                .Concat(BE(5056, 2)).Concat(new byte[] { 45 }).Concat(UnixTime).ToArray()));
            // Saved because the culture is per thread and the test runner may reuse this thread
            // for other tests.
            var culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                // nodeHealth keeps its time inside the location, binaryGps as an attribute of its
                // own, so both time paths are written and read.
                foreach (IBaseMessage msg in new[] { nodeHealth, binaryGps })
                {
                    // Written where decimals take a comma and dates start with the day, read where they do not.
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                    var stream = new MemoryStream();
                    msg.Serialize(MessageSerialazationType.Xml, stream);
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                    stream.Position = 0;
                    // Byte equality proves every number and date survived the culture change
                    // unchanged.
                    Assert.Equal(msg.Buffer, Factory.DeserializeMessage(msg.MessageTypeId, stream, MessageSerialazationType.Xml).Buffer);
                }
            }
            finally
            {
                // Restores the saved culture even when an assert throws.
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void ReadsAndBuildsTheCollisionReportOfTheLast59Release()
        {
            // Report (157, 5.9.6.0): SSN, event, type, mode, block lengths 1 and 2, latencies, signed sum and
            // threshold, then the 19-byte location (lat, lon, speed, heading, distance, sats, HDOP, time).
            byte[] location = BE(32500000, 4).Concat(BE(34250000, 4)).Concat(BE(5000, 2)).Concat(new byte[] { 45 })
                .Concat(BE(120, 2)).Concat(new byte[] { 9, 15 }).Concat(BE(1710498600, 4)).ToArray();
            // Block lengths 87 and 60, latencies 3 and 4, sum -5 and threshold 300 each take two
            // bytes; BE(-5, 2) gives FF FB because the shift keeps the sign.
            byte[] buffer = U2H(157, BE(0x0102, 2).Concat(BE(7, 2)).Concat(new byte[] { 1, 2 }).Concat(BE(87, 2)).Concat(BE(60, 2))
                                     .Concat(BE(3, 2)).Concat(BE(4, 2)).Concat(BE(-5, 2)).Concat(BE(300, 2)).Concat(location).ToArray());
            // Command 157 is parsed straight from the frame; the release note says it belongs to
            // 5.9.6.0.
            var report = (U2HCollisionDetectionReportMessage)Factory.GetMessage(MessageDirection.U2H, buffer);
            Assert.True(report.IsValid);
            Assert.Equal(87, report.DataBlockLength1);
            // FF FB must come back as -5, so this field is read signed.
            Assert.Equal(-5, report.TriggerAccelerationSum);
            Assert.Equal(32.5, report.Location.Latitude);
            Assert.Equal(Time, report.TimeStamp);
            // Rebuilt by name for 5960 from the parsed Location, which must carry every byte of
            // the 19-byte block, including its time.
            Assert.Equal(buffer, Factory.GetMessage(MessageDirection.U2H, 5960, "CollisionDetectionReport", UNIT_ID,
                                                    0x0102, 7, 1, 2, 87, 60, 3, 4, -5, 300, report.Location).Buffer);
        }

        [Fact]
        public void FlagsAWrongChecksumOrLengthAndSkipsUnknownCommands()
        {
            byte[] badChecksum = GpsBuffer();
            // Inverting every bit of the last byte breaks only the XOR checksum; the frame still
            // parses, but IsValid must be false.
            badChecksum[badChecksum.Length - 1] ^= 0xFF;
            Assert.False(Factory.GetMessage(MessageDirection.U2H, badChecksum).IsValid);

            // The length field says one byte more than the data holds.
            byte[] badLength = GpsBuffer();
            // Index 8 is the low byte of the two-byte length at 7-8, so 50 becomes 51, one more
            // than the data holds.
            badLength[8]++;
            // Drops the old XOR and seals again, so the checksum is correct and only the length is
            // wrong.
            badLength = Seal(badLength.Take(badLength.Length - 1).ToArray());
            Assert.False(Factory.GetMessage(MessageDirection.U2H, badLength).IsValid);

            // An unknown command in a frame gives null, not an exception.
            Assert.Null(Factory.GetMessage(MessageDirection.U2H, U2H(0x7E, new byte[] { 0 })));
            // By contrast, an unknown name when building throws UnsupportedCommandException.
            Assert.Throws<UnsupportedCommandException>(() => Factory.GetMessage(MessageDirection.H2U, FW, "NoSuchCommand", UNIT_ID));
        }

        [Fact]
        public void BuildsAnH2UCommandByNameForAFirmware()
        {
            // SetRTC for 5340 is command 0x05 with the six time bytes as data.
            var setRtc = Factory.GetMessage(MessageDirection.H2U, 5340, "SetRTC", UNIT_ID, Time);
            Assert.IsType<H2USetRTCMessage>(setRtc);
            // Unlike U2H frames, H2U frames carry no unit id in the header, so H2U(0x05,
            // TimeBytes) is the whole expectation.
            Assert.Equal(H2U(0x05, TimeBytes), setRtc.Buffer);

            var svrStatus = Factory.GetMessage(MessageDirection.H2U, 5340, "svrstatus", UNIT_ID, (byte)2);
            // svrstatus is command 17 with the single byte 2 passed in.
            Assert.Equal(H2U(17, new byte[] { 2 }), svrStatus.Buffer);

            // From 5375 on the reliable commands are v5.7's message classes built with v5's own command.
            var wdtReset = Factory.GetMessage(MessageDirection.H2U, 5376, "WdtReset", UNIT_ID);
            // 'V' is 86; WdtReset sends the unit id as its four data bytes, while the type name
            // below stays v5's.
            Assert.Equal(H2U((byte)'V', BE(UNIT_ID, 4)), wdtReset.Buffer);
            Assert.Equal("Unit.V5.H2U.WdtReset", wdtReset.MessageType);

            // And back from the bytes.
            var parsed = (IH2USetRTCMessage)Factory.GetMessage(MessageDirection.H2U, H2U(0x05, TimeBytes));
            // Parsing the H2U frame back picks SetRTC from command 0x05 and decodes the same time.
            Assert.Equal(Time, parsed.TimeStamp);
        }

        [Fact]
        public void CommandsThatShareACommandIdHaveTheirOwnTypeIds()
        {
            // Generic commands share 0x66 (structure type = extended id), v5.7's PrepareProfileWrite shares
            // Write's 0x03 (extended id 1): the extended id fills bits 8-15 of the type id.
            Assert.Equal(0x20220366, Factory.GetMessageTypeId("Unit.V5.U2H.Ignition"));
            foreach (string name in new[] { "Unit.V5.U2H.FirmwareParams", "Unit.V5.U2H.DriverKey", "Unit.V5.U2H.Ignition", "Unit.V57.H2U.PrepareProfileWrite" })
            {
                int typeId = Factory.GetMessageTypeId(name);
                // Name to id and back must be lossless, even for names that share a command id.
                Assert.Equal(name, Factory.GetMessageTypeName(typeId));
                Assert.Equal(name, Factory.GetMessage(typeId).MessageType);
                // Rebuilding from the default message's buffer must select the same class again,
                // so the extended id has to be read from the buffer.
                Assert.Equal(name, Factory.GetMessage(typeId, Factory.GetMessage(typeId).Buffer).MessageType);
            }

            // One XML serializer per type id: a FirmwareParams written first no longer serves the Ignition.
            foreach (IBaseMessage msg in new[] { new U2HFirmwareParamsMessage(UNIT_ID, 1, 7, 0x0203, Time, 5960), Factory.GetMessage(MessageDirection.U2H, IgnitionBuffer()) })
            {
                var stream = new MemoryStream();
                msg.Serialize(MessageSerialazationType.Xml, stream);
                stream.Position = 0;
                // Each message must come back from its own XML with its own bytes.
                Assert.Equal(msg.Buffer, Factory.DeserializeMessage(msg.MessageTypeId, stream, MessageSerialazationType.Xml).Buffer);
            }
        }

        [Fact]
        public void TextFieldsTakeTheirValuesLength()
        {
            // InitDownload: target unit (4), host name and user padded by the message to their 20-character
            // slots, port (2), then the path as long as it is.
            var init = Factory.GetMessage(MessageDirection.H2U, 5960, "InitDownload", UNIT_ID, "ftp.host", (ushort)21, "user", "/fw/a.bin");
            // Data is 4 + 20 + 2 + 20 + 9 = 55 bytes; the path takes exactly its own nine
            // characters, with no padding.
            Assert.Equal(H2U(0x80, BE(UNIT_ID, 4).Concat(Encoding.ASCII.GetBytes("ftp.host".PadRight(20))).Concat(BE(21, 2))
                                     .Concat(Encoding.ASCII.GetBytes("user".PadRight(20) + "/fw/a.bin")).ToArray()), init.Buffer);
        }

        [Fact]
        public void InitDownloadGivesItsTargetUnitBuiltReadAndSet()
        {
            // Built for 5900 with a target id distinct from UNIT_ID, so the two cannot be
            // confused.
            var init = (H2UInitDownloadMessage)Factory.GetMessage(MessageDirection.H2U, 5900, "InitDownload", 0x01ABCDEFu, "ftp.host", (ushort)21, "user", "/fw/a.bin");
            Assert.Equal(0x01ABCDEF, init.TargetUnitId);
            // Reparsing the built frame must read the same target from its data.
            Assert.Equal(0x01ABCDEF, ((IH2UInitDownloadMessage)Factory.GetMessage(MessageDirection.H2U, init.Buffer)).TargetUnitId);
            init.TargetUnitId = 0x01ABCDEE;
            // Skip(6) passes "#DS", the two length bytes and the command, so the first four data
            // bytes are the target; setting the property must rewrite them in Buffer.
            Assert.Equal(BE(0x01ABCDEE, 4), init.Buffer.Skip(6).Take(4).ToArray());
        }

        [Fact]
        public void ReliableCommandsReadBackFromTheirBuffersAsV5Messages()
        {
            // 5.3.7.5 to 5.8.9.6 send the reliable commands under v5's names and type ids; their frames read back the same.
            foreach (var msg in new[] { Factory.GetMessage(MessageDirection.H2U, 5780, "Write", 0x01ABCDEFu, "SessionTimeout", (byte)18, true),
                                        Factory.GetMessage(MessageDirection.H2U, 5376, "WdtReset", UNIT_ID),
                                        Factory.GetMessage(MessageDirection.H2U, 5896, "CalibUnit", UNIT_ID) })
            {
                // Every one of the three must report a v5 H2U type name, whichever release built
                // it.
                Assert.StartsWith("Unit.V5.H2U.", msg.MessageType);
                // Both ways of reading, by direction alone and by type id, must yield the same
                // name, id and bytes.
                foreach (var back in new[] { Factory.GetMessage(MessageDirection.H2U, msg.Buffer), Factory.GetMessage(msg.MessageTypeId, msg.Buffer) })
                {
                    Assert.Equal(msg.MessageType, back.MessageType);
                    Assert.Equal(msg.MessageTypeId, back.MessageTypeId);
                    Assert.Equal(msg.Buffer, back.Buffer);
                }
            }
        }

        [Fact]
        public void InitDownloadReadsBackFromXml()
        {
            // The empty message ReadXml starts from builds; the filling constructor still wants a host path.
            foreach (int fw in new[] { 5900, 6000 })
            {
                // 5900 and 6000 are built by name with the same arguments; XML reading starts from
                // an empty message, so both must round-trip to the same bytes.
                var init = Factory.GetMessage(MessageDirection.H2U, fw, "InitDownload", 0x01ABCDEFu, "ftp.example.net", (ushort)2121, "fwuser", "/fw/v5/a.bin");
                Assert.Equal(init.Buffer, XmlRoundTrip(init).Buffer);
            }
            // A path of a single space is refused when the message is constructed.
            Assert.Throws<SOLRINEX.Framework.Protocol.Base.Interface.Exceptions.SOLRINEXProtocolException>(() => new H2UInitDownloadMessage(UNIT_ID, "ftp.host", 21, "user", " "));
        }

        [Fact]
        public void ReadsAndBuildsThePostedSpeedExtendedOfThe5935Release()
        {
            // SSN, speed limit, speed limit type, event type, then the start, max and end locations.
            byte[] frame = U2H(164, BE(0x0203, 2).Concat(new byte[] { 90, 2, 3 }).Concat(LocationBytes).Concat(LocationBytes).Concat(LocationBytes).ToArray());
            var read = Assert.IsType<U2HPostedSpeedExtendedEventMessage>(Factory.GetMessage(MessageDirection.U2H, frame));
            // The type name says PostedSpeedExtended even though the class is named
            // ...EventMessage.
            Assert.Equal("Unit.V5.U2H.PostedSpeedExtended", Factory.GetMessageTypeName(read.MessageTypeId));

            // Rebuilt by name for 5935 from the parsed locations, which must hold every byte of
            // each location block.
            var built = (U2HPostedSpeedExtendedEventMessage)Factory.GetMessage(MessageDirection.U2H, 5935, "PostedSpeedExtended", UNIT_ID,
                (ushort)0x0203, (byte)90, (byte)2, (byte)3, read.StartLocation, read.MaxLocation, read.EndLocation);
            // The single-byte fields come back as the values passed in.
            Assert.Equal(new[] { 90, 2, 3 }, new int[] { built.SpeedLimit, built.SpeedLimitType, built.EventType });
            Assert.Equal(frame, built.Buffer);
        }

        [Fact]
        public void AlertZoneV2ByNameTakesADbVersionAboveAByte()
        {
            // Latitude, longitude, speed, heading, distance, satellites, HDOP and time, the same
            // order as the 19-byte wire layout.
            var location = new Location(32.5, 34.25, 50, 12, 90, 9, 1.5, Time);
            // DBVersion 0x0105 is 261, above the 255 one byte holds, so it is passed as a ushort
            // before the remaining ushort fields and the location.
            var ex = (U2HAlertZoneAlertExV2Message)Factory.GetMessage(MessageDirection.U2H, 5881, "AlertZoneAlertExV2", UNIT_ID,
                (ushort)7, (ushort)12, (byte)1, (ushort)0x0105, (ushort)90, (ushort)500, (ushort)40, location);
            var plain = (U2HAlertZoneAlertV2Message)Factory.GetMessage(MessageDirection.U2H, 5881, "AlertZoneAlertV2", UNIT_ID,
                (ushort)7, (ushort)12, (byte)1, (ushort)0x0105, location);
            // Reading the buffer by type id must return all of 261, not only its low byte 0x05.
            Assert.Equal(0x0105, ((IU2HAlertZoneAlertExV2Message)Factory.GetMessage(ex.MessageTypeId, ex.Buffer)).DBVersion);
            // The plain V2 report carries the DB version the same way as the Ex V2 one.
            Assert.Equal(0x0105, ((IU2HAlertZoneAlertV2Message)Factory.GetMessage(plain.MessageTypeId, plain.Buffer)).DBVersion);
        }

        [Fact]
        public void AlertZoneExReportsASessionNumberAboveInt16()
        {
            var location = new Location(32.5, 34.25, 50, 12, 90, 9, 1.5, Time);
            // 40000 is above Int16.MaxValue 32767, so a signed two-byte read would give a negative
            // number.
            var ex = Factory.GetMessage(MessageDirection.U2H, 5927, "AlertZoneAlertEx", UNIT_ID,
                (ushort)40000, (ushort)12, (byte)1, (ushort)90, (ushort)500, (ushort)40, location);
            var exV2 = Factory.GetMessage(MessageDirection.U2H, 5881, "AlertZoneAlertExV2", UNIT_ID,
                (ushort)40000, (ushort)12, (byte)1, (ushort)0x0105, (ushort)90, (ushort)500, (ushort)40, location);
            // The Ex report must read the session number back unsigned.
            Assert.Equal(40000, ((U2HAlertZoneAlertExMessage)Factory.GetMessage(ex.MessageTypeId, ex.Buffer)).UnitSessionSN);
            // The Ex V2 report must also keep 40000 through XML.
            Assert.Equal(40000, ((U2HAlertZoneAlertExV2Message)AssertReadsBackFromXml(exV2.MessageTypeId, exV2.Buffer)).UnitSessionSN);
        }

        [Fact]
        public void ExtractsTheEnvelope()
        {
            byte[] buffer = GpsBuffer();
            // ExtractUnitId reads the four bytes after "#DS" without parsing the rest of the
            // frame.
            Assert.Equal(UNIT_ID, Factory.ExtractUnitId(buffer));
            Assert.Equal(12, Factory.ExtractCommandId(buffer));
            // Rmc.Length + 7 = 43 + 6 time bytes + 1 checksum = 50, the value in the length field.
            Assert.Equal(Rmc.Length + 7, Factory.ExtractDataLength(buffer));
            // The whole frame length, checksum included.
            Assert.Equal(buffer.Length, Factory.ExtractBufferLength(buffer));
            Assert.Equal("#DS", Factory.ExtractVersionPrefix(buffer));
            // Five bytes cannot hold a four-byte unit id at offset 3, so extraction throws a
            // protocol exception.
            Assert.Throws<SOLRINEX.Framework.Protocol.Base.Interface.Exceptions.SOLRINEXProtocolException>(() => Factory.ExtractUnitId(new byte[5]));
        }

        [Fact]
        public void ReadsWritesListsAndChecksUnitParametersByName()
        {
            // 5340 selects its release's parameter table, which sets the addresses checked below.
            IMinorVersion version = Factory.GetMinorVersion(5340);
            var parameters = version.UnitParameters;
            var sessionTimeout = parameters.GetParam("SessionTimeout");
            // 0x5000FC00 + 12 = 0x5000FC0C, the address expected in the read and write frames.
            Assert.Equal(0x5000FC00 + 12, sessionTimeout.StartAddress);

            // Read: start address (4) and byte count (2).
            var read = version.H2UMessages.ReadMessageByParamName(UNIT_ID, "sessiontimeout");
            // Read is command 0x04 with the start address and a byte count of 1, SessionTimeout's
            // size.
            Assert.Equal(H2U(0x04, BE(0x5000FC0C, 4).Concat(BE(1, 2)).ToArray()), read.Buffer);

            // Write: start address (4), commit flag, then the value.
            var write = version.H2UMessages.WriteMessageByParamName(UNIT_ID, "SessionTimeout", (byte)30, true);
            // Write is command 0x03; commit true becomes the byte 1, followed by the one-byte
            // value 30.
            Assert.Equal(H2U(0x03, BE(0x5000FC0C, 4).Concat(new byte[] { 1, 30 }).ToArray()), write.Buffer);
            // A value already in bytes is big-endian, as the unit takes it: 00 80 is 128, within the limits.
            var bytes = version.H2UMessages.WriteMessageByParamName(UNIT_ID, "GPSTrackingInterval", new byte[] { 0x00, 0x80 }, true);
            // GPSTrackingInterval is at 0x5000FC15 and takes two bytes; 00 80 is written as given,
            // and 128 is inside its limits.
            Assert.Equal(H2U(0x03, BE(0x5000FC15, 4).Concat(new byte[] { 1, 0x00, 0x80 }).ToArray()), bytes.Buffer);
            // UnitId's bounds are unsigned: an id above Int32.MaxValue goes out as its four bytes.
            var unitId = version.H2UMessages.WriteMessageByParamName(UNIT_ID, "UnitId", 3000000000u, false);
            // 3000000000 exceeds Int32.MaxValue 2147483647; commit false is the byte 0, followed
            // by B2 D0 5E 00.
            Assert.Equal(H2U(0x03, BE(0x5000FC08, 4).Concat(new byte[] { 0 }).Concat(BE(3000000000, 4)).ToArray()), unitId.Buffer);

            Assert.Contains(parameters.ListParameters(), p => p.Name == "UnitId");
            Assert.True(parameters.IsParamSupported("SoftwareVersion"));
            // SoftwareVersion can be read but not written, so it appears in ListParameters but not
            // in ListWriteParameters.
            Assert.False(parameters.IsWriteParamSupported("SoftwareVersion"));
            Assert.Contains(parameters.ListWriteParameters(), p => p.Name == "SessionTimeout");
            Assert.DoesNotContain(parameters.ListWriteParameters(), p => p.Name == "SoftwareVersion");
            // Asking to write a read-only parameter throws UnsupportedParameterException before
            // any frame is built.
            Assert.Throws<UnsupportedParameterException>(() => version.H2UMessages.WriteMessageByParamName(UNIT_ID, "SoftwareVersion", (ushort)1, false));
            Assert.Throws<UnsupportedParameterException>(() => version.H2UMessages.ReadMessageByParamName(UNIT_ID, "NoSuchParameter"));

            // A read request from the host is checked against the parameter map and the read window.
            var parsedRead = (IH2UReadMessage)Factory.GetMessage(MessageDirection.H2U, read.Buffer);
            // A host read frame parsed back reports the address it was built with.
            Assert.Equal(0x5000FC0C, parsedRead.StartAddress);
            // 0x5000FC0B is one byte below SessionTimeout's start; reading from there throws
            // UnsupportedParameterException.
            Assert.Throws<UnsupportedParameterException>(() => Factory.GetMessage(MessageDirection.H2U, H2U(0x04, BE(0x5000FC0B, 4).Concat(BE(1, 2)).ToArray())));
            // 0x50010000 is 0x400 bytes past 0x5000FC00 and outside the read window, so it throws
            // MemoryAccessException instead.
            Assert.Throws<MemoryAccessException>(() => Factory.GetMessage(MessageDirection.H2U, H2U(0x04, BE(0x50010000, 4).Concat(BE(1, 2)).ToArray())));

            // From 5.6.2.3 on, read values are decoded by the parameter's type: a 2-byte short.
            var table = (BaseUnitParameters)Factory.GetMinorVersion(5623).UnitParameters;
            // 01 2C is 256 + 44 = 300, returned as a short because 5623 decodes by the parameter's
            // type.
            Assert.Equal((short)300, table.GetParamFormatedValueByOffsetAndData(table.GetParam("SoftwareVersion"), new byte[] { 0x01, 0x2C }));
        }

        [Fact]
        public void MapsFirmwareVersionsToReleases()
        {
            Assert.Equal(5340, Factory.GetMinorVersion(5340).FirmwareVersion);
            // The dotted release string maps to the same release as the number 5340.
            Assert.Equal(5340, Factory.GetMinorVersion("5.3.4.0").FirmwareVersion);
            // Closest lower release.
            Assert.Equal(5349, Factory.GetMinorVersion(5350).FirmwareVersion);
            // The closest lower release may be of another major version: 5705 is v5.7's 5700, not v5's 5696.
            Assert.Equal(5700, Factory.GetMinorVersion(5705).FirmwareVersion);
            // 4000 lies below every release, so there is nothing to fall back to and it throws.
            Assert.Throws<UnsupportedFirmwareException>(() => Factory.GetMinorVersion(4000));
            Assert.True(Factory.IsFirmwareSupported("5.3.5.0"));
            Assert.False(Factory.IsFirmwareSupported(4000));
            Assert.Contains("5.5.0.5", Factory.GetSupportedFWs(MajorVersionType.V5));
            // The newest v5 release, also used by the 5960 builds above.
            Assert.Equal(5960, Factory.GetMajorVersion(MajorVersionType.V5).LatestMinorVersion.FirmwareVersion);
        }

        [Fact]
        public void RoundTripsAUnitMessageThroughXmlBinaryAndTypeIds()
        {
            var gps = Factory.GetMessage(MessageDirection.U2H, GpsBuffer());
            // The type id is 0x20000000 with the major version, the direction and command 12 ORed
            // in.
            Assert.Equal(0x20000000 | (int)MajorVersionType.V5 | (int)MessageDirection.U2H | 12, gps.MessageTypeId);
            Assert.Equal("Unit.V5.U2H.GPS", gps.MessageType);
            Assert.Equal(gps.MessageType, Factory.GetMessageTypeName(gps.MessageTypeId));
            Assert.Equal(gps.MessageTypeId, Factory.GetMessageTypeId("Unit.V5.U2H.GPS"));
            // The factory reports 1024 as the largest size for this type id.
            Assert.Equal(1024, Factory.GetMessageMaxSize(gps.MessageTypeId));

            var stream = new MemoryStream();
            gps.Serialize(MessageSerialazationType.Xml, stream);
            stream.Position = 0;
            // The XML carries the unit id and RMC text, enough to rebuild the same buffer.
            var back = (IU2HGPSMessage)Factory.DeserializeMessage(gps.MessageTypeId, stream, MessageSerialazationType.Xml);
            Assert.Equal(Rmc, back.GPSRMC);
            Assert.Equal(UNIT_ID, back.UnitId);
            Assert.Equal(gps.Buffer, back.Buffer);

            var binary = new MemoryStream();
            // Binary serialization without a type id; the single-argument DeserializeMessage must
            // recover the type from the stream itself.
            gps.Serialize(binary);
            binary.Position = 0;
            Assert.Equal(gps.Buffer, Factory.DeserializeMessage(binary).Buffer);
        }

        [Fact]
        public void PacksAndUnpacksAUnitBulkMessage()
        {
            var gps = Factory.GetMessage(MessageDirection.U2H, GpsBuffer());
            var ignition = Factory.GetMessage(MessageDirection.U2H, IgnitionBuffer());
            var bulk = new UnitBulkMessage(new[] { gps, ignition });
            // A bulk message has its own fixed type id 0x2000FFFF, unlike the per-command ids.
            Assert.Equal(0x2000FFFF, bulk.MessageTypeId);

            // The packed buffer is read back by the bulk type id, and the inner messages keep
            // their order and types.
            var back = (UnitBulkMessage)Factory.GetMessage(bulk.MessageTypeId, bulk.Buffer);
            Assert.Equal(2, back.Messages.Count);
            Assert.IsType<U2HGPSMessage>(back.Messages[0]);
            Assert.IsType<U2HIgnitionMessage>(back.Messages[1]);
            // Each inner buffer must equal a freshly built frame, so nothing in a frame changes
            // during packing.
            Assert.Equal(GpsBuffer(), back.Messages[0].Buffer);
            Assert.Equal(IgnitionBuffer(), back.Messages[1].Buffer);
        }

        [Fact]
        public void BuildsAVspDownloadWithZlibDataAndItsCrc32()
        {
            // 0xCBF43926 is the standard CRC-32 check value for "123456789"; unchecked lets the
            // uint constant become the int the method returns.
            Assert.Equal(unchecked((int)0xCBF43926), ZLib.CRC32(Encoding.ASCII.GetBytes("123456789")));

            const string xml = "<Tree Version=\"1\"><Node Id=\"0x10\" Next=\"2\">7</Node><Node Id=\"3\"/></Tree>";
            // From the XML: version 1, node 0x10 with next 2 and value 7, then node 3 with no
            // further fields.
            byte[] tree = { 1, 0x10, 2, 7, 3 };
            // VSP for 5900 with 9 as the ushort argument and the XML tree as text.
            var vsp = (H2UVSPMessage)Factory.GetMessage(MessageDirection.H2U, 5900, "VSP", UNIT_ID, (ushort)9, xml);
            Assert.True(vsp.IsValid);
            Assert.Equal(tree, vsp.Data);

            // The data field is zlib: a 2-byte header, deflate data of the tree, then a 4-byte trailer.
            byte[] zlib = vsp.Buffer.Skip(3 + 2 + 1 + 4 + 2 + 4).Take(vsp.Buffer.Length - 17).ToArray();
            // Offset 2 skips the zlib header and Length - 6 leaves out both that header and the
            // 4-byte trailer, leaving raw deflate data for DeflateStream.
            using (var inflate = new DeflateStream(new MemoryStream(zlib, 2, zlib.Length - 6), CompressionMode.Decompress))
            {
                var output = new MemoryStream();
                inflate.CopyTo(output);
                Assert.Equal(tree, output.ToArray());
            }
            // The CRC32 field is computed over the whole zlib block, header and trailer included,
            // not over the tree.
            Assert.Equal(ZLib.CRC32(zlib), vsp.CRC32);

            // XML carries the tree uncompressed; reading it back rebuilds the same bytes.
            var stream = new MemoryStream();
            vsp.Serialize(MessageSerialazationType.Xml, stream);
            stream.Position = 0;
            // Reading the uncompressed tree from XML must compress it to the same bytes and the
            // same CRC.
            Assert.Equal(vsp.Buffer, Factory.DeserializeMessage(vsp.MessageTypeId, stream, MessageSerialazationType.Xml).Buffer);

            // XML with an attribute of 300 is refused with FormatException as soon as the message
            // is constructed.
            Assert.Throws<FormatException>(() => new H2UVSPMessage(UNIT_ID, 9, "<Tree A=\"300\"/>"));
        }
    }
}
