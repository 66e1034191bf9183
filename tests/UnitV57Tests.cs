/*
 * Checks the 5700 firmware line of the shared factory against frames laid out byte by byte in the
 * tests. Each test builds a frame with U2H or Seal, then parses it by type id or by buffer, builds
 * the same message by name from constructor values, or sends it through an XML round trip, and
 * compares fields and whole buffers. The tests read like stand-alone checks, but they all go
 * through one static factory and its minor version tables for 5700.
 */
using System;
using System.IO;
using System.Linq;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Base.Interface.Exceptions;
using SOLRINEX.Framework.Protocol.Unit.Factory;
using SOLRINEX.Framework.Protocol.Unit.Interface.Exceptions;
using SOLRINEX.Framework.Protocol.Unit.Interface.Factory;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.Messages;
using SOLRINEX.Framework.Protocol.Unit.v57.Messages.H2U;
using SOLRINEX.Framework.Protocol.Unit.v57.Messages.U2H;
using Xunit;
using static Solrinex.Tests.UnitWire;
using Location = SOLRINEX.Framework.Protocol.Unit.v57.Message.Field.Location;
using V57U2H = SOLRINEX.Framework.Protocol.Unit.v57.Messages.U2HMessages;

namespace Solrinex.Tests
{
    /// <summary>
    /// Firmware line v5.7 (release 5700) through UnitMessageFactory.Factory, on buffers written by hand
    /// from the wire layout: "#DS" | counter + unit id (4) | data length (2) | command | data | XOR (U2H),
    /// "#DS" | data length (2) | command | data | XOR (H2U); the data length counts the command byte.
    /// </summary>
    public class UnitV57Tests
    {
        /// <summary>
        /// Release number that GetMessage and GetMinorVersion use to choose the 5700 tables.
        /// </summary>
        private const int FW = 5700;
        /// <summary>
        /// Base address of the parameter block; a parameter's address is this base plus its offset,
        /// so SpeedAlert is 0x5000FC13.
        /// </summary>
        private const int PARAMS_BASE = 0x5000FC00;
        /// <summary>
        /// The factory is a shared singleton, so every test reads the same tables.
        /// </summary>
        private static readonly UnitMessageFactory Factory = UnitMessageFactory.Factory;

        /// <summary>
        /// Builds a U2H frame: "#DS", the counter byte, the three low bytes of the unit id, the
        /// length, the command and the data. The result is passed through Seal to finish the frame.
        /// </summary>
        private static byte[] U2H(byte byCounter, int iUnitId, byte byCmd, params byte[] data)
        {
            // The length counts the command byte, so CalibAck's 12 data bytes give 13, sent as
            // 0x00 0x0D.
            short shLength = (short)(data.Length + 1);
            // Only bits 0 to 23 of the unit id are written, high byte first, so 0x010203 becomes
            // 01 02 03 and the counter keeps byte 3 to itself.
            return Seal(new byte[] { 0x23, 0x44, 0x53, byCounter, (byte)(iUnitId >> 16), (byte)(iUnitId >> 8), (byte)iUnitId,
                                             (byte)(shLength >> 8), (byte)shLength, byCmd }.Concat(data).ToArray());
        }

        // 2026-05-17 12:34:56 as the unit sends it: year - 2000, month, day, hour, minute, second.
        private static readonly byte[] TIME = { 26, 5, 17, 12, 34, 56 };
        /// <summary>
        /// The same moment as TIME: 26 + 2000 is 2026, and the other fields map one to one.
        /// </summary>
        private static readonly DateTime TIME_VALUE = new DateTime(2026, 5, 17, 12, 34, 56);

        [Fact]
        public void U2HBufferParsesIntoItsMessageAndBack()
        {
            // CalibAck (3): X, Y, Z bias and the time; byte 3 carries the message counter.
            var buffer = U2H(0x81, 0x010203, 3, new byte[] { 0x00, 0x10, 0x00, 0x20, 0xFF, 0xF0 }.Concat(TIME).ToArray());
            // Looks up the type id by the message's full name.
            int iTypeId = Factory.GetMessageTypeId("Unit.V57.U2H.CalibAck");
            // The id packs a fixed prefix, the major version, the direction and the command number
            // into one int, so command 3 lands in the low bits.
            Assert.Equal(0x20000000 | (int)MajorVersionType.V57 | (int)MessageDirection.U2H | 3, iTypeId);

            // Parsing by type id skips the command lookup and goes straight to CalibAck.
            var msg = Assert.IsType<U2HCalibAckMessage>(Factory.GetMessage(iTypeId, buffer));
            Assert.True(msg.IsValid);
            // The bias fields are big-endian ushorts: 0x00 0x10 reads as 0x10, and 0xFF 0xF0 reads
            // as 0xFFF0 rather than a negative value.
            Assert.Equal((ushort)0x10, msg.XBias);
            Assert.Equal((ushort)0xFFF0, msg.ZBias);
            Assert.Equal(TIME_VALUE, msg.TimeStamp);
            // The counter shares byte 3 with the unit id: the id keeps the three low bytes.
            Assert.Equal(0x010203u, msg.UnitId);
            Assert.Equal(0x81, msg.MsgCounter);
            // The minor version's own extraction of the unit id matches the message, so the
            // counter byte never leaks into the id.
            Assert.Equal(0x010203u, Factory.GetMinorVersion(FW).U2HMessages.ExtractUnitId(buffer));
            // The parsed message keeps the same bytes it was given.
            Assert.Equal(buffer, msg.Buffer);
        }

        [Fact]
        public void U2HBufferWithWrongChecksumOrUnknownCommandIsRejected()
        {
            var buffer = U2H(0, 7, 3, new byte[] { 0, 1, 0, 2, 0, 3 }.Concat(TIME).ToArray());
            // The last byte is the XOR; flipping all its bits makes sure it can no longer match.
            buffer[buffer.Length - 1] ^= 0xFF;
            int iTypeId = Factory.GetMessageTypeId("Unit.V57.U2H.CalibAck");
            // A bad checksum still yields a message, which is marked invalid; no exception is
            // thrown.
            Assert.False(Factory.GetMessage(iTypeId, buffer).IsValid);

            var unknown = U2H(0, 7, 0x7E, 1, 2);
            // Command 0x7E has no entry in the 5700 table, so lookup by buffer throws.
            Assert.Throws<UnsupportedCommandException>(() => Factory.GetMinorVersion(FW).U2HMessages.GetMessageByBuffer(unknown));
        }

        [Fact]
        public void ReliableH2UCommandIsBuiltByName()
        {
            // In 5700 the reliable commands carry the plain names: "WdtReset" is 'V' with the unit id as data.
            var msg = Assert.IsType<H2UReliableWdtResetMessage>(Factory.GetMessage(MessageDirection.H2U, FW, "wdtreset", 0x123456u));
            // The H2U header has no unit id. Length 0x0005 is the 'V' command plus the 4-byte id,
            // sent as 00 12 34 56.
            Assert.Equal(Seal(0x23, 0x44, 0x53, 0x00, 0x05, (byte)'V', 0x00, 0x12, 0x34, 0x56), msg.Buffer);
            Assert.Equal(0x123456u, msg.UnitId);

            // Reading back by buffer takes the unit id from the data bytes.
            var parsed = Factory.GetMinorVersion(FW).H2UMessages.GetMessageByBuffer(msg.Buffer);
            Assert.Equal(0x123456u, Assert.IsType<H2UReliableWdtResetMessage>(parsed).UnitId);
        }

        [Fact]
        public void ParameterIsReadAndWrittenByName()
        {
            var h2u = Factory.GetMinorVersion(FW).H2UMessages;
            var speedAlert = PARAMS_BASE + 0x13; // one byte, 0..250

            // The extra argument is a parameter name, which the factory turns into an address and
            // a byte count.
            var read = Assert.IsType<H2UReadUnitParameterMessage>(Factory.GetMessage(MessageDirection.H2U, FW, "Read", 9u, "SpeedAlert"));
            // Length 7 covers command 0x04, the 4-byte address 50 00 FC 13 and the 2-byte count 00
            // 01, since SpeedAlert is one byte.
            Assert.Equal(Seal(0x23, 0x44, 0x53, 0x00, 0x07, 0x04, 0x50, 0x00, 0xFC, 0x13, 0x00, 0x01), read.Buffer);

            // Writes go out as reliable writes: unit id, address, commit flag, value.
            var write = Assert.IsType<H2UReliableWriteUnitParameterMessage>(h2u.WriteMessageByParamName(9, "SpeedAlert", (byte)120, true));
            // Length 0x0B is 11: 'S', a 4-byte unit id, a 4-byte address, the commit flag 01 and
            // the single value byte 120.
            Assert.Equal(Seal(0x23, 0x44, 0x53, 0x00, 0x0B, (byte)'S', 0x00, 0x00, 0x00, 0x09, 0x50, 0x00, 0xFC, 0x13, 0x01, 120), write.Buffer);
            Assert.Equal(speedAlert, write.StartAddress);
            // The message holds the same parameter object as the table, not a copy.
            Assert.Same(write.Parameter, h2u.UnitParameters.GetParam(speedAlert));

            // The same by command name through the factory; a two-byte value goes out big-endian.
            var port = Assert.IsType<H2UReliableWriteUnitParameterMessage>(
                Factory.GetMessage(MessageDirection.H2U, FW, "Write", 9u, "HostPort", (ushort)8080, false));
            // 8080 is 0x1F90, high byte first.
            Assert.Equal(new byte[] { 0x1F, 0x90 }, port.Data);
        }

        [Fact]
        public void WriteIsReadBackFromXmlWithItsUnitId()
        {
            var write = new H2UWriteMessage(9, PARAMS_BASE + 0x13, 2, new byte[] { 120, 1 }, true);
            var back = Assert.IsType<H2UWriteMessage>(XmlRoundTrip(write));
            // The buffers match and the unit id comes back, so the XML keeps the unit id as well
            // as the data.
            Assert.Equal(write.Buffer, back.Buffer);
            Assert.Equal(9u, back.UnitId);
        }

        [Fact]
        public void ParameterWriteChecksLimitsAndAccess()
        {
            var h2u = Factory.GetMinorVersion(FW).H2UMessages;
            // 251 is one past SpeedAlert's 0..250 range.
            Assert.Throws<SOLRINEXProtocolException>(() => h2u.WriteMessageByParamName(9, "SpeedAlert", (byte)251, false));
            // A 41-character string is refused for HostIP.
            Assert.Throws<SOLRINEXProtocolException>(() => h2u.WriteMessageByParamName(9, "HostIP", new string('1', 41), false));
        }

        [Fact]
        public void ReadResponseIsDecodedByOffsetAndData()
        {
            // ReadResponse (4) from 0x5000FC13: SpeedAlert 120, SpeedBuzzer 1, GPSTrackingInterval 300.
            var buffer = U2H(0, 9, 4, new byte[] { 0x50, 0x00, 0xFC, 0x13, 120, 1, 0x01, 0x2C }.Concat(TIME).ToArray());
            // Data layout: a 4-byte start address, the parameter bytes, then the 6-byte time.
            var response = Assert.IsType<U2HReadResponseMessage>(Factory.GetMessage(Factory.GetMessageTypeId("Unit.V57.U2H.ReadResponse"), buffer));
            Assert.Equal(PARAMS_BASE + 0x13, response.StartAddress);
            // DataCount is the 4 bytes between the address and the time stamp.
            Assert.Equal(4, response.DataCount);

            // The cast gives access to the formatting helper on the base parameter table.
            var parameters = (BaseUnitParameters)Factory.GetMinorVersion(FW).UnitParameters;
            // Finds the parameter at the start address plus the offset and formats at most
            // MaxByteCount bytes taken from that offset. For example, offset 2 takes 0x01 0x2C,
            // which reads as ushort 300.
            Func<int, object> valueAt = iOffset =>
            {
                var param = parameters.GetParam(response.StartAddress + iOffset);
                return parameters.GetParamFormatedValueByOffsetAndData(param, response.Data.Skip(iOffset).Take(param.MaxByteCount).ToArray());
            };
            Assert.Equal((byte)120, valueAt(0));
            Assert.Equal((byte)1, valueAt(1));
            Assert.Equal((ushort)300, valueAt(2));

            // Strings stop at the first NUL; data longer than the parameter is refused.
            var hostIp = parameters.GetParam("HostIP");
            Assert.Equal("10.0.0.1", parameters.GetParamFormatedValueByOffsetAndData(hostIp, System.Text.Encoding.ASCII.GetBytes("10.0.0.1\0\0junk")));
            // Two bytes for a one-byte parameter throw; the value is not cut short.
            Assert.Throws<SOLRINEXProtocolException>(() => parameters.GetParamFormatedValueByOffsetAndData(parameters.GetParam("SpeedAlert"), new byte[] { 1, 2 }));
        }

        [Fact]
        public void DriverKeySSNBiasAndTripEndAreReadAndBuiltInTheV57Frame()
        {
            // DriverKey: generic command 0x66 (control bit, message number, session, time stamp, structure
            // type 2, header checksum over bytes 3-21 in two XOR lanes), auto-associate, key type, key (8).
            byte[] key = { 1, 2, 3, 4, 5, 6, 7, 8 };
            // Builds a DriverKey frame for a given counter. The two zero bytes after the structure
            // type, bytes 22 and 23, are the header-checksum lanes.
            Func<byte, byte[]> driverKey = byCounter =>
            {
                var frame = U2H(byCounter, 0x123456, 0x66, new byte[] { 1, 7, 0, 42 }.Concat(TIME).Concat(new byte[] { 0, 2, 0, 0, 1, 9 }).Concat(key).ToArray());
                // Byte i goes into lane 22 when (i - 3) is even and into lane 23 when it is odd.
                // Because the counter byte 3 is included, frames with different counters have
                // different lanes.
                for (int i = 3; i < 22; i++)
                    frame[22 + (i - 3) % 2] ^= frame[i];
                // The lanes change after the first seal, so the old trailing byte is dropped and
                // the frame is sealed again.
                return Seal(frame.Take(frame.Length - 1).ToArray());
            };
            var keyMsg = (IU2HDriverKeyMessage)Factory.GetMessage(V57U2H.Messages.DriverKey.MessageTypeId, driverKey(0x81));
            Assert.True(keyMsg.IsValid);
            Assert.Equal("Unit.V57.U2H.DriverKey", keyMsg.MessageType);
            Assert.Equal(0x123456u, keyMsg.UnitId);
            Assert.Equal(key, keyMsg.KeyCode);
            // Arguments after the unit id: control bit, message number, session, time,
            // auto-associate, key type, key.
            var builtKey = Factory.GetMessage(MessageDirection.U2H, FW, "DriverKey", 0x123456u, (byte)1, (byte)7, (ushort)42, TIME_VALUE, (byte)1, (byte)9, key);
            // The built frame has counter 0, so it matches only driverKey(0), not the 0x81 frame
            // parsed above.
            Assert.Equal(driverKey(0), builtKey.Buffer);
            // The XML carries no message counter: written and read back, a frame with counter 0 is the same.
            Assert.Equal(builtKey.Buffer, XmlRoundTrip(builtKey).Buffer);

            var bias = Factory.GetMessage(MessageDirection.U2H, FW, "SSNBias", 9u, (short)1, (short)-2, (short)3, (short)25, TIME_VALUE);
            // Command 16 carries four big-endian shorts, X, Y, Z and the temperature, followed by
            // the 6-byte time.
            Assert.Equal(U2H(0, 9, 16, BE(1, 2).Concat(BE(-2, 2)).Concat(BE(3, 2)).Concat(BE(25, 2)).Concat(TIME).ToArray()), bias.Buffer);
            Assert.Equal("Unit.V57.U2H.SSNBias", bias.MessageType);
            Assert.Equal(25, ((IU2HSSNBiasMessage)XmlRoundTrip(bias)).TempData);

            var start = new Location(32.5, 34.25, 50, 12.3, 90, 0, 0, TIME_VALUE.AddHours(-1));
            var end = new Location(32.6, 34.35, 0, 80.1, 180, 0, 0, TIME_VALUE);
            var tripEnd = Factory.GetMessage(MessageDirection.U2H, FW, "TripEnd", 0u, 9u, (byte)1, (ushort)42, (ushort)3, (short)-4, (ushort)5,
                                             (ushort)6, 100u, (ushort)60, (ushort)7, (ushort)110, (ushort)900, "rpm=900", start, end);
            // The ECM text adds exactly its 7 characters to the frame.
            Assert.Equal(10 + 56 + 7, tripEnd.Buffer.Length);
            Assert.Equal(tripEnd.Buffer, XmlRoundTrip(tripEnd).Buffer);
            // Parsing reads the text and both locations back from the built buffer.
            var trip = (IU2HTripEndMessage)Factory.GetMessage(tripEnd.MessageTypeId, tripEnd.Buffer);
            Assert.True(trip.IsValid);
            Assert.Equal("rpm=900", trip.EcmRawData);
            Assert.Equal(TIME_VALUE, trip.TimeStamp);
            // The start latitude survives building and parsing unchanged.
            Assert.Equal(32.5, trip.StartLocation.Latitude);
        }

        [Fact]
        public void MECollisionWarningsAreV57MessagesAndReadBackFromXml()
        {
            // SSN, device number, speed, low visibility, then the 16-byte location (lat, lon, speed,
            // heading/2, distance x10, Unix time).
            var location = new Location(32.5, 34.25, 50, 12.3, 90, 0, 0, TIME_VALUE);
            // Both collision warnings take the same arguments and have the same size; only the
            // command differs.
            foreach (var sName in new[] { "MEPedestrianCollision", "MEForwardCollision" })
            {
                var msg = Factory.GetMessage(MessageDirection.U2H, FW, sName, 9u, (ushort)7, (byte)1, (byte)60, (byte)0, location);
                Assert.Equal("Unit.V57.U2H." + sName, msg.MessageType);
                Assert.Equal(10 + 22, msg.Buffer.Length);

                // Parsing by the built message's type id gives back the same message type.
                var read = Factory.GetMessage(msg.MessageTypeId, msg.Buffer);
                Assert.True(read.IsValid);
                Assert.Equal(msg.MessageType, read.MessageType);
                Assert.Equal(msg.Buffer, XmlRoundTrip(msg).Buffer);
            }
        }

        [Fact]
        public void BinaryGPSAggrIsReadByItsTypeId()
        {
            // BinaryGPSAggr (144): SSN, latitude, longitude (4, 10^-6 degrees), anchor speed, heading/2,
            // distance (2), Unix time (4), then the aggregated fixes.
            var buffer = U2H(0, 9, 144, BE(7, 2).Concat(BE(32000000, 4)).Concat(BE(34500000, 4)).Concat(new byte[] { 50, 150 })
                                              .Concat(BE(123, 2)).Concat(BE(1710498600, 4)).Concat(new byte[] { 1, 2, 3 }).ToArray());
            int iTypeId = Factory.GetMessageTypeId("Unit.V57.U2H.BinaryGPSAggr");

            var msg = Assert.IsType<U2HBinaryGPSAggrMessage>(Factory.GetMessage(iTypeId, buffer));
            Assert.True(msg.IsValid);
            // The longitude stays a raw integer in 10^-6 degrees; it is not scaled to degrees.
            Assert.Equal(34500000, msg.Longitude);
            Assert.Equal(new byte[] { 1, 2, 3 }, msg.GPSAggrData);
            Assert.Equal(buffer, XmlRoundTrip(msg).Buffer);
            // With no buffer, the type id alone creates an empty message of that type.
            Assert.IsType<U2HBinaryGPSAggrMessage>(Factory.GetMessage(iTypeId));
        }

        [Fact]
        public void GenericCommandIsReadBackFromXml()
        {
            // Arguments: control bit, message number 7, session 42, time, and a short value.
            var msg = Factory.GetMessage(MessageDirection.U2H, FW, "FirmwareParams", 9u, (byte)1, (byte)7, (ushort)42, TIME_VALUE, (short)5);

            var back = Assert.IsType<U2HFirmwareParamsMessage>(XmlRoundTrip(msg));
            Assert.Equal(7, back.MessageNumber);
            Assert.Equal(msg.Buffer, back.Buffer);
        }

        [Fact]
        public void RFReportsReadBackFromXmlWithTheirText()
        {
            // RF reports: SSN, the text, the 16-byte location (lat, lon, speed, heading/2, distance x10, Unix time).
            byte[] location = BE(32500000, 4).Concat(BE(34250000, 4)).Concat(new byte[] { 50, 45 }).Concat(BE(123, 2)).Concat(BE(1710498600, 4)).ToArray();
            var node = (U2HRFNodeHealthMessage)AssertReadsBackFromXml(Factory.GetMessageTypeId("Unit.V57.U2H.RFNodeHealth"),
                U2H(0, 9, 136, BE(7, 2).Concat(System.Text.Encoding.ASCII.GetBytes("node=3;rssi=-70")).Concat(location).ToArray()));
            Assert.Equal("node=3;rssi=-70", node.RFNodeHealth);
            var diag = (U2HRFNetDiagnosticsMessage)AssertReadsBackFromXml(Factory.GetMessageTypeId("Unit.V57.U2H.RfNetDiagnostics"),
                U2H(0, 9, 138, BE(7, 2).Concat(System.Text.Encoding.ASCII.GetBytes("hops=2")).Concat(location).ToArray()));
            Assert.Equal("hops=2", diag.RFNetDiag);
        }

        [Fact]
        public void DallasAndCalibPointsReadBackFromXml()
        {
            // Dallas: the 8-byte key, time stamp; CalibPoints: data, points of three big-endian shorts, time stamp.
            byte[] key = { 1, 2, 3, 4, 5, 6, 7, 8 };
            // Dallas command 6 holds the 8-byte key followed by the time.
            var dallas = (U2HDallasMessage)AssertReadsBackFromXml(Factory.GetMessageTypeId("Unit.V57.U2H.Dallas"), U2H(0, 9, 6, key.Concat(TIME).ToArray()));
            Assert.Equal(key, dallas.DallasBufferData);
            var calib = (U2HCalibPointsMessage)AssertReadsBackFromXml(Factory.GetMessageTypeId("Unit.V57.U2H.CalibPoints"),
                U2H(0, 9, 19, BE(5, 2).Concat(BE(1, 2)).Concat(BE(-2, 2)).Concat(BE(3, 2)).Concat(BE(4, 2)).Concat(BE(5, 2)).Concat(BE(-6, 2)).Concat(TIME).ToArray()));
            // Index 1 is the second triple, which is 4, 5, -6.
            Assert.Equal(new short[] { 4, 5, -6 }, calib.CalibPoints[1]);
        }

        [Fact]
        public void GraphDataIsBuiltByNameFromTheFiveValuesOfItsConstructor()
        {
            var msg = Assert.IsType<U2HGraphDataMessage>(Factory.GetMessage(MessageDirection.U2H, FW, "GraphData", 9u, (short)1, (short)2, (short)3, (short)4, (short)5));
            // GraphData is command 5 with five big-endian shorts and no time stamp.
            Assert.Equal(U2H(0, 9, 5, BE(1, 2).Concat(BE(2, 2)).Concat(BE(3, 2)).Concat(BE(4, 2)).Concat(BE(5, 2)).ToArray()), msg.Buffer);
        }

        [Fact]
        public void VoltageCalibDebugIsBuiltByItsNameAndReadByItsTypeId()
        {
            var built = Assert.IsType<U2HVoltageCalibDebugMessage>(Factory.GetMessage(MessageDirection.U2H, FW, "VoltageCalibDebug", 9u,
                (short)11, (short)-22, (short)1234, (short)1220, TIME_VALUE));
            Assert.Equal("Unit.V57.U2H.VoltageCalibDebug", built.MessageType);
            // Parsing by type id picks VoltageCalibDebug even though another message shares its
            // command.
            var read = Assert.IsType<U2HVoltageCalibDebugMessage>(Factory.GetMessage(built.MessageTypeId, built.Buffer));
            // All four signed values, including -22, read back in constructor order.
            Assert.Equal(new short[] { 11, -22, 1234, 1220 }, new[] { read.CalibX, read.CalibY, read.Voltage, read.VoltageAvg });
            // SSNBias has the same command id and size: the frame alone reads as SSNBias.
            Assert.IsType<U2HSSNBiasMessage>(Factory.GetMinorVersion(FW).U2HMessages.GetMessageByBuffer(built.Buffer));
        }
    }
}
