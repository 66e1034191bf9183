/*
 * Tests for the v6 unit protocol that build frames by hand and check that UnitMessageFactory reads
 * them into typed messages and writes the same bytes back. They also build messages by name for
 * one firmware version, and cover unit parameters, VSP trees and XML round trips. Every test uses
 * the one shared factory and fixed values for unit id, firmware and time, so each expected buffer
 * can be rebuilt from those constants. The frame helpers come from the statically imported
 * UnitWire.
 */
using System;
using System.Linq;
using System.Text;
using SOLRINEX.Framework.Protocol.Base.Interface.Exceptions;
using SOLRINEX.Framework.Protocol.Unit.Factory;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.v5.ComponentAce;
using SOLRINEX.Framework.Protocol.Unit.v6.Messages.H2U;
using SOLRINEX.Framework.Protocol.Unit.v6.Messages.U2H;
using Xunit;
using static Solrinex.Tests.UnitWire;
using Location = SOLRINEX.Framework.Protocol.Unit.v6.Message.Field.Location;
using V6U2H = SOLRINEX.Framework.Protocol.Unit.v6.Messages.U2HMessages;
using V6H2U = SOLRINEX.Framework.Protocol.Unit.v6.Messages.H2UMessages;

namespace Solrinex.Tests
{
    /// <summary>
    /// Unit firmware line v6 (010/src/v6) through UnitMessageFactory.Factory; buffers are made by
    /// hand from the wire layout. U2H: "#DS" | unit id (4) | data length (2) | command | data | XOR.
    /// H2U: "#DS" | data length (2) | command | data | XOR. The data length counts the checksum.
    /// v5 and v6 share the "#DS" header, so v6 buffers are read through their v6 type id.
    /// </summary>
    public class UnitV6Tests
    {
        /// <summary>
        /// One factory serves all tests; each test picks a message type either by type id or by
        /// direction, firmware and name.
        /// </summary>
        private static readonly UnitMessageFactory Factory = UnitMessageFactory.Factory;
        /// <summary>
        /// Written into every U2H frame and expected back as UnitId.
        /// </summary>
        private const uint UNIT_ID = 12345;
        /// <summary>
        /// Resolves to the 7012 release, as the firmware tests show.
        /// </summary>
        private const int FW = 7012;
        /// <summary>
        /// The same instant as TimeBytes: two-digit year, month, day, hour, minute, second, which
        /// the Ack test reads back as this value.
        /// </summary>
        private static readonly DateTime Time = new DateTime(2024, 3, 15, 10, 30, 0);
        private static readonly byte[] TimeBytes = { 24, 3, 15, 10, 30, 0 };

        #region Wire helpers

        /// <summary>
        /// The default -1 leaves the length to U2HFrame; a test passes an explicit value to write a
        /// wrong length.
        /// </summary>
        private static byte[] U2H(byte cmd, byte[] data, int dataLength = -1)
        {
            return U2HFrame(UNIT_ID, cmd, data, dataLength);
        }

        #endregion

        [Fact]
        public void U2HBufferIsReadIntoItsV6MessageAndWrittenBack()
        {
            // Ack: acknowledged command, time stamp.
            byte[] buffer = U2H(0x01, new byte[] { 0x53 }.Concat(TimeBytes).ToArray());
            int typeId = V6U2H.Messages.Ack.MessageTypeId;

            // The type id picks the v6 reader, and the result must be the Ack class, not just any
            // message.
            var ack = Assert.IsType<U2HAckMessage>(Factory.GetMessage(typeId, buffer));

            Assert.Equal("Unit.V6.U2H.Ack", ack.MessageType);
            Assert.Equal(UNIT_ID, ack.UnitId);
            Assert.Equal(0x53, ack.AckCommand);
            Assert.Equal(Time, ack.TimeStamp);
            Assert.True(ack.IsValid);
            // Buffer equal to the input shows that parsing and writing back lose no byte.
            Assert.Equal(buffer, ack.Buffer);
        }

        [Fact]
        public void U2HBufferWithWrongChecksumOrLengthIsNotValid()
        {
            byte[] buffer = U2H(0x01, new byte[] { 0x53 }.Concat(TimeBytes).ToArray());
            int typeId = V6U2H.Messages.Ack.MessageTypeId;

            byte[] badChecksum = (byte[])buffer.Clone();
            // Flipping every bit of the trailing XOR byte makes sure it no longer matches.
            badChecksum[badChecksum.Length - 1] ^= 0xFF;
            Assert.False(Factory.GetMessage(typeId, badChecksum).IsValid);

            // Seven data bytes plus the checksum give a true length of 8, so 9 is off by one.
            byte[] badLength = U2H(0x01, new byte[] { 0x53 }.Concat(TimeBytes).ToArray(), 9);
            Assert.False(Factory.GetMessage(typeId, badLength).IsValid);
        }

        [Fact]
        public void GenericU2HCommandIsToldApartByStructureTypeAndBuiltByName()
        {
            // Generic command 0x66: control bit, message number, session (2), time stamp (6),
            // structure type (2, Ignition = 3), header checksum (2) over bytes 3-21 in two XOR
            // lanes, then ignition status, power sample (4) and the ignition time stamp.
            var head = Encoding.ASCII.GetBytes("#DS").Concat(BE(UNIT_ID, 4)).Concat(BE(26, 2))
                .Concat(new byte[] { 0x66, 0x01, 0x07 }).Concat(BE(42, 2)).Concat(TimeBytes).Concat(BE(3, 2)).ToArray();
            // The head is 22 bytes, and the stated length 26 is 25 data bytes plus the XOR. Byte i
            // goes to lane (i - 3) % 2, so odd bytes 3 to 21 form lane 0 and even bytes 4 to 20
            // form lane 1, covering unit id through structure type.
            var headerChecksum = new byte[2];
            for (int i = 3; i < 22; i++)
                headerChecksum[(i - 3) % 2] ^= head[i];
            byte[] ignitionTime = { 24, 3, 15, 10, 29, 0 };
            byte[] buffer = Seal(head.Concat(headerChecksum).Concat(new byte[] { 0x01 }).Concat(BE(12500, 4)).Concat(ignitionTime).ToArray());
            int typeId = V6U2H.Messages.GenericCommand.MessageTypeId;

            // The generic command type id yields an Ignition message, picked by structure type 3
            // in the data.
            var ignition = Assert.IsType<U2HIgnitionMessage>(Factory.GetMessage(typeId, buffer));
            Assert.Equal(1, ignition.IgnitionStatus);
            Assert.Equal(12500, ignition.PowerSample);
            Assert.Equal(new DateTime(2024, 3, 15, 10, 29, 0), ignition.IgnitionTimeStamp);
            Assert.Equal(42, ignition.UnitSessionSN);
            Assert.True(ignition.IsValid);

            // Arguments follow the wire order: control 1, message number 7, session 42, time,
            // status, power, ignition time. An equal buffer shows the writer computes the same
            // header checksum.
            var built = Factory.GetMessage(MessageDirection.U2H, FW, "Ignition", UNIT_ID,
                                           (byte)1, (byte)7, (ushort)42, Time, (byte)1, 12500, new DateTime(2024, 3, 15, 10, 29, 0));
            Assert.Equal(buffer, built.Buffer);
        }

        [Fact]
        public void LandmarkSpeedManeuverOf7012IsReadByItsTypeIdAndWrittenBack()
        {
            // The maneuver report (code, strength, SSN, MSN, six shorts, time stamp), then event
            // confidence (2), landmark id (4), speed limit (1) and the start, max and end locations
            // (19 each: lat, lon (4, 10^-6 degrees), speed (2, km/h x100), heading (1, degrees/2),
            // distance (2, km x10), sats, HDOP (x10), Unix time (4)).
            byte[] start = BE(32000000, 4).Concat(BE(34500000, 4)).Concat(BE(5000, 2)).Concat(new byte[] { 45 })
                .Concat(BE(123, 2)).Concat(new byte[] { 7, 12 }).Concat(BE(1710498600, 4)).ToArray();
            // Code 0x0102, strength 3, SSN 42, MSN 1, then the shorts -1 to -6, time, confidence
            // 80, landmark 70001 and limit 90. The max and end locations are all zeros.
            byte[] data = BE(0x0102, 2).Concat(new byte[] { 3 }).Concat(BE(42, 2)).Concat(new byte[] { 1 })
                .Concat(Enumerable.Range(1, 6).SelectMany(i => BE(-i, 2))).Concat(TimeBytes)
                .Concat(BE(80, 2)).Concat(BE(70001, 4)).Concat(new byte[] { 90 })
                .Concat(start).Concat(new byte[19]).Concat(new byte[19]).ToArray();
            // 177 is the command byte of this maneuver report.
            byte[] buffer = U2H(177, data);

            var msg = Assert.IsType<U2HMnvLandmarkSpeedMessage>(Factory.GetMessage(V6U2H.Messages.MnvLandmarkSpeed.MessageTypeId, buffer));

            Assert.True(msg.IsValid);
            // Duration is the last of the six shorts, -6.
            Assert.Equal((short)-6, msg.Duration);
            Assert.Equal(Time, msg.TimeStamp);
            Assert.Equal(70001, msg.LandmarkId);
            Assert.Equal(90, msg.SpeedLimit);
            // 32000000 × 10^-6 gives 32.0 degrees.
            Assert.Equal(32.0, msg.StartLocation.Latitude);
            // The heading byte 45 is stored in half degrees, so it reads as 90.
            Assert.Equal(90, msg.StartLocation.Heading);
            Assert.Equal(buffer, msg.Buffer);
        }

        [Fact]
        public void H2UCommandIsBuiltByNameForFirmware7012()
        {
            // The minor version resolved for 7012 reports that number as its own.
            Assert.Equal(7012, Factory.GetMinorVersion(FW).FirmwareVersion);

            var reset = Factory.GetMessage(MessageDirection.H2U, FW, "WdtReset", 0x01020304u);

            Assert.IsType<H2UWdtResetMessage>(reset);
            // Command 0x56, with the uint written big-endian as 1, 2, 3, 4.
            Assert.Equal(H2U(0x56, new byte[] { 1, 2, 3, 4 }), reset.Buffer);
            Assert.Equal("Unit.V6.H2U.WdtReset", reset.MessageType);
        }

        [Fact]
        public void FirmwareAboveTheMaximumOfItsReleaseIsRefused()
        {
            // The v6 releases serve firmware up to 7999.
            Assert.Equal(7012, Factory.GetMinorVersion(7999).FirmwareVersion);
            // 7999 still maps to the 7012 release, while one more throws.
            Assert.Throws<SOLRINEX.Framework.Protocol.Unit.Interface.Exceptions.UnsupportedFirmwareException>(() => Factory.GetMinorVersion(8000));
            // Unlike GetMinorVersion, this check answers false instead of throwing.
            Assert.False(Factory.IsFirmwareSupported(99999));
        }

        [Fact]
        public void ParameterIsReadAndWrittenByName()
        {
            var h2u = Factory.GetMinorVersion(FW).H2UMessages;

            // HostPort: 2 bytes at 0x50010258, writable, 1000..65535.
            var read = Assert.IsType<H2UReadMessage>(h2u.ReadMessageByParamName(UNIT_ID, "HostPort"));
            // Command 0x04 carries the start address (4) and the byte count (2).
            Assert.Equal(H2U(0x04, BE(0x50010258, 4).Concat(BE(2, 2)).ToArray()), read.Buffer);

            // "hostport" finds HostPort, so names match without regard to case. Command 0x53
            // carries unit id, address, the flag byte 1 and the value.
            var write = Assert.IsType<H2UWriteUnitParameterMessage>(h2u.WriteMessageByParamName(UNIT_ID, "hostport", (ushort)8080, true));
            Assert.Equal(H2U(0x53, BE(UNIT_ID, 4).Concat(BE(0x50010258, 4)).Concat(new byte[] { 1 }).Concat(BE(8080, 2)).ToArray()), write.Buffer);
            // A value already in bytes is big-endian, as the unit takes it: 0x1000 is 4096, not 16.
            var bytes = h2u.WriteMessageByParamName(UNIT_ID, "HostPort", BE(4096, 2), true);
            Assert.Equal(H2U(0x53, BE(UNIT_ID, 4).Concat(BE(0x50010258, 4)).Concat(new byte[] { 1 }).Concat(BE(4096, 2)).ToArray()), bytes.Buffer);
            // A plain write read back from XML carries its unit id in the buffer.
            var plain = new H2UWriteMessage(UNIT_ID, 0x50010258, 2, BE(4096, 2), true);
            // The XML form must give back the same bytes, unit id included.
            Assert.Equal(plain.Buffer, XmlRoundTrip(plain).Buffer);

            // 999 is below the 1000 minimum, so building the write throws.
            Assert.Throws<SOLRINEXProtocolException>(() => h2u.WriteMessageByParamName(UNIT_ID, "HostPort", (ushort)999, false));
        }

        [Fact]
        public void AllParametersAndTheProfileAreReadForAUnit()
        {
            var minor = Factory.GetMinorVersion(FW);
            var parameters = minor.UnitParameters;

            // Each region comes back as one read message.
            var reads = minor.H2UMessages.ReadAllParametersMessage(UNIT_ID, 100).Cast<H2UReadMessage>().ToList();

            // One read per region: system, communication, event, kinematics, UI (from 7.0.0.4 on it
            // starts at BlindProfile).
            Assert.Equal(new[] { "UnitId", "HostIP", "ProfileVersion", "AbnormalSpeedLimit", "BlindProfile" }
                             .Select(n => parameters.GetParam(n).StartAddress),
                         reads.Select(r => r.StartAddress));
            // Each read ends inside its own start and the release's ReadAddressEnd.
            Assert.All(reads, r => Assert.InRange(r.StartAddress + r.ByteCount - 1, r.StartAddress, minor.ReadAddressEnd));

            var profileVersion = parameters.GetParam("ProfileVersion");
            // The profile takes exactly one read, sized to the largest byte count of
            // ProfileVersion.
            var profile = Assert.IsType<H2UReadMessage>(Assert.Single(minor.H2UMessages.ReadProfileMessage(UNIT_ID)));
            Assert.Equal(profileVersion.StartAddress, profile.StartAddress);
            Assert.Equal(profileVersion.MaxByteCount, profile.ByteCount);
        }

        [Fact]
        public void VspMessageCarriesTheCompressedTreeAndItsCrc()
        {
            // Tree Id 1 and node 0x10 are expected to end up as the bytes 0x01 and 0x10 once
            // uncompressed.
            const string xml = "<Tree Id=\"1\"><Node>0x10</Node></Tree>";

            var vsp = Assert.IsType<H2UVSPMessage>(Factory.GetMessage(MessageDirection.H2U, FW, "VSP", UNIT_ID, (ushort)7, xml, false));

            Assert.Equal(new byte[] { 0x01, 0x10 }, ZLib.Uncompress(vsp.Data));
            // Command 0x81: target unit, version 7, the CRC32 and the compressed data, in that
            // order.
            Assert.Equal(H2U(0x81, BE(UNIT_ID, 4).Concat(BE(7, 2)).Concat(BE(vsp.CRC32, 4)).Concat(vsp.Data).ToArray()), vsp.Buffer);

            // Reading the built buffer by type id must give back the same unit, version and data.
            var again = Assert.IsType<H2UVSPMessage>(Factory.GetMessage(V6H2U.Messages.VSP.MessageTypeId, vsp.Buffer));
            Assert.Equal(UNIT_ID, again.TargetUnitId);
            Assert.Equal(7, again.Version);
            Assert.Equal(vsp.Data, again.Data);

            // Read back from XML, the data carries its own length and CRC.
            Assert.Equal(vsp.Buffer, XmlRoundTrip(vsp).Buffer);
        }

        [Fact]
        public void MobileMonitoringKeepsItsAppVersionInASixteenByteSlot()
        {
            // MobileMonitoring (170): app version (16, zero-padded), build number, OS, user mode, user type,
            // monitor type, the monitoring text, time stamp.
            var msg = new U2HMobileMonitoringMessage(UNIT_ID, "2.1.0", 7, 1, 2, 3, 4, "cpu=5", Time);
            // "2.1.0" takes 5 bytes, so 11 zeros fill the 16-byte slot. After it come build number
            // 7 in 2 bytes, then OS 1, user mode 2, user type 3 and monitor type 4.
            byte[] frame = U2H(170, Encoding.ASCII.GetBytes("2.1.0").Concat(new byte[11]).Concat(BE(7, 2)).Concat(new byte[] { 1, 2, 3, 4 })
                                    .Concat(Encoding.ASCII.GetBytes("cpu=5")).Concat(TimeBytes).ToArray());
            Assert.Equal(frame, msg.Buffer);

            var back = (U2HMobileMonitoringMessage)XmlRoundTrip(msg);
            // The XML form keeps the padded slot, so the frame is the same.
            Assert.Equal(frame, back.Buffer);
            // AppVersion comes back without the padding zeros.
            Assert.Equal("2.1.0", back.AppVersion);
            Assert.Equal("cpu=5", back.MonitoringData);
        }

        [Fact]
        public void GraphDataAndPostedSpeedAreBuiltByNameWithTheirValues()
        {
            var graph = Factory.GetMessage(MessageDirection.U2H, FW, "GraphData", UNIT_ID, (short)1, (short)2, (short)3, (short)4, (short)5);
            // Command 0x05 with five shorts, each 2 bytes big-endian, giving 10 bytes of data.
            Assert.Equal(U2H(0x05, BE(1, 2).Concat(BE(2, 2)).Concat(BE(3, 2)).Concat(BE(4, 2)).Concat(BE(5, 2)).ToArray()), graph.Buffer);

            // One location is passed as start, max and end.
            var location = new Location(32.5, 34.25, 50, 12.3, 90, 7, 1.2, Time);
            var posted = Assert.IsType<U2HPostedSpeedEventMessage>(
                Factory.GetMessage(MessageDirection.U2H, FW, "PostedSpeed", UNIT_ID, (ushort)42, (byte)90, (byte)1, location, location, location));
            Assert.Equal(UNIT_ID, posted.UnitId);
            Assert.Equal(90, posted.SpeedLimit);
            Assert.Equal(32.5, posted.EndLocation.Latitude);
            // Reading the buffer through its own type id and writing it again gives the same
            // bytes.
            Assert.Equal(posted.Buffer, Factory.GetMessage(posted.MessageTypeId, posted.Buffer).Buffer);
        }
    }
}
