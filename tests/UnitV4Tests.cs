using System;
using System.IO;
using System.Text;
using SOLRINEX.Framework.Protocol.Base.Interface.Exceptions;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.Factory;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.H2U;
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;
using SOLRINEX.Framework.Protocol.Unit.v4.Message.Param;
using SOLRINEX.Framework.Protocol.Unit.v4.Messages.H2U;
using SOLRINEX.Framework.Protocol.Unit.v4.Messages.U2H;
using Xunit;

namespace Solrinex.Tests
{
    /// <summary>
    /// Firmware line v4 (release 4472) through UnitMessageFactory.Factory. v4 frames are ASCII:
    /// U2H "#DU" | unit id (6 decimal digits) | command (2 hex) | data length (2 hex) | data | checksum (2 hex);
    /// H2U "#DU" | command (2 hex) | data length (2 hex) | data | checksum (2 hex).
    /// The checksum XORs the header and unit id characters, the command and length values and the data
    /// characters; a checksum of 0 skips the check. A v4 timestamp is six hex pairs, YY MM DD hh mm ss.
    /// </summary>
    public class UnitV4Tests
    {
        private const int FW_4472 = 4472;
        private const uint UNIT_ID = 1234;
        private static readonly DateTime TIME = new DateTime(2024, 12, 31, 23, 59, 59); // "180C1F173B3B"

        // ModemHWReset (cmd 0x0E), 12 data characters: the timestamp. Checksum 0x3F.
        private const string MODEM_HW_RESET = "#DU0012340E0C180C1F173B3B3F";

        private static byte[] Ascii(string s)
        {
            return Encoding.ASCII.GetBytes(s);
        }

        [Fact]
        public void U2HBufferParsesIntoItsMessageAndBuildsBackToTheSameBytes()
        {
            var msg = UnitMessageFactory.Factory.GetMessage(MessageDirection.U2H, Ascii(MODEM_HW_RESET));

            var reset = Assert.IsType<U2HModemHWResetMessage>(msg);
            Assert.True(reset.IsValid);
            Assert.Equal(UNIT_ID, reset.UnitId);
            Assert.Equal(0x0E, reset.CommandId);
            Assert.Equal(12, reset.DataLength);
            Assert.Equal(TIME, reset.TimeStamp);
            Assert.Equal("Unit.V4.U2H.ModemHWReset", reset.MessageType);

            var built = UnitMessageFactory.Factory.GetMessage(MessageDirection.U2H, FW_4472, "ModemHWReset", UNIT_ID, TIME);
            Assert.Equal(MODEM_HW_RESET, Encoding.ASCII.GetString(built.Buffer));

            // The type id of the message's name leads back to the v4 tables.
            int iTypeId = UnitMessageFactory.Factory.GetMessageTypeId(reset.MessageType);
            Assert.Equal(reset.MessageTypeId, iTypeId);
            Assert.IsType<U2HModemHWResetMessage>(UnitMessageFactory.Factory.GetMessage(iTypeId, Ascii(MODEM_HW_RESET)));

            // The envelope of an ASCII frame is read by the v4 table ("#DU"), not at the "#DS" offsets.
            Assert.Equal(UNIT_ID, UnitMessageFactory.Factory.ExtractUnitId(Ascii(MODEM_HW_RESET)));
            Assert.Equal(0x0E, UnitMessageFactory.Factory.ExtractCommandId(Ascii(MODEM_HW_RESET)));
            Assert.Equal(MODEM_HW_RESET.Length, UnitMessageFactory.Factory.ExtractBufferLength(Ascii(MODEM_HW_RESET)));
        }

        [Fact]
        public void VariableLengthGpsIsSizedByItsSentence()
        {
            // GPS (cmd 0x0C), variable length: the 26-character sentence (0x1A). Checksum 0x53.
            const string GPS = "#DU0012340C1A$GPRMC,123519,A,4807.038,N53";

            var built = UnitMessageFactory.Factory.GetMessage(MessageDirection.U2H, FW_4472, "GPS", UNIT_ID, "$GPRMC,123519,A,4807.038,N");
            Assert.Equal(GPS, Encoding.ASCII.GetString(built.Buffer));

            var gps = Assert.IsType<U2HGPSMessage>(UnitMessageFactory.Factory.GetMessage(MessageDirection.U2H, Ascii(GPS)));
            Assert.Equal("$GPRMC,123519,A,4807.038,N", gps.GPSRMC);
            Assert.True(gps.IsValid);

            // XML is read into an empty message, whose sentence field then takes the sentence's length.
            var stream = new MemoryStream();
            gps.Serialize(MessageSerialazationType.Xml, stream);
            stream.Position = 0;
            Assert.Equal(GPS, Encoding.ASCII.GetString(UnitMessageFactory.Factory.DeserializeMessage(gps.MessageTypeId, stream, MessageSerialazationType.Xml).Buffer));
        }

        [Fact]
        public void WrongChecksumFailsAndChecksumZeroSkipsTheCheck()
        {
            var wrong = UnitMessageFactory.Factory.GetMessage(MessageDirection.U2H, Ascii("#DU0012340E0C180C1F173B3B40"));
            Assert.False(wrong.IsValid);

            // Another second ("3A") with checksum "00": accepted without a check.
            var bypass = UnitMessageFactory.Factory.GetMessage(MessageDirection.U2H, Ascii("#DU0012340E0C180C1F173B3A00"));
            Assert.True(bypass.IsValid);

            // A data length (0x0D) that does not match the 12 data characters fails even with checksum 0.
            var badLength = UnitMessageFactory.Factory.GetMessage(MessageDirection.U2H, Ascii("#DU0012340E0D180C1F173B3B00"));
            Assert.False(badLength.IsValid);
        }

        [Fact]
        public void ResetAndReset2ShareCommand8AndAreToldApartByLength()
        {
            var reset = UnitMessageFactory.Factory.GetMessage(MessageDirection.U2H, Ascii("#DU001234080E180C1F173B3B0338"));
            var reset2 = UnitMessageFactory.Factory.GetMessage(MessageDirection.U2H, Ascii("#DU001234080C180C1F173B3B39"));

            Assert.Equal(3, Assert.IsType<U2HResetMessage>(reset).ResetCause);
            Assert.True(reset.IsValid);
            Assert.Equal(TIME, Assert.IsType<U2HResetMessage2>(reset2).TimeStamp);
            Assert.True(reset2.IsValid);
        }

        [Fact]
        public void H2UCommandIsBuiltByNameForFirmware4472()
        {
            var msg = UnitMessageFactory.Factory.GetMessage(MessageDirection.H2U, FW_4472, "SetRTC", UNIT_ID, TIME);

            var setRtc = Assert.IsType<H2USetRTCMessage>(msg);
            Assert.Equal(TIME, setRtc.TimeStamp);
            // SetRTC (cmd 0x05), 12 data characters, checksum 0x30.
            Assert.Equal("#DU050C180C1F173B3B30", Encoding.ASCII.GetString(msg.Buffer));
            Assert.True(msg.IsValid);
            Assert.Equal("4.4.7.2", UnitMessageFactory.Factory.GetMinorVersion(FW_4472).FormattedFirmwareVersion);
        }

        [Fact]
        public void AckIsAV4FrameAndReadsBackFromItsBuffer()
        {
            var ack = UnitMessageFactory.Factory.GetMessage(MessageDirection.H2U, FW_4472, "Ack", UNIT_ID);

            // Ack (cmd 0x01) carries no data; checksum 0x33.
            Assert.Equal("#DU010033", Encoding.ASCII.GetString(ack.Buffer));
            Assert.Equal("Unit.V4.H2U.Ack", ack.MessageType);
            var parsed = Assert.IsType<H2UAckMessage>(UnitMessageFactory.Factory.GetMessage(MessageDirection.H2U, ack.Buffer));
            Assert.True(parsed.IsValid);
        }

        [Fact]
        public void ParameterIsReadAndWrittenByNameAsV4Frames()
        {
            var h2u = UnitMessageFactory.Factory.GetMinorVersion(FW_4472).H2UMessages;

            // Read (cmd 0x04): start address (4 hex), byte count (2 hex); a ushort takes two bytes.
            var read = Assert.IsType<H2UReadUnitParameterMessage>(h2u.ReadMessageByParamName(UNIT_ID, "SessionTimeoutV4"));
            Assert.Equal("SessionTimeoutV4", read.Parameter.Name);
            Assert.Equal("#DU0406000E0247", Encoding.ASCII.GetString(read.Buffer));

            // Write (cmd 0x03): start address, reload flag, then each data byte as two hex characters.
            var write = h2u.WriteMessageByParamName(UNIT_ID, "SessionTimeoutV4", (ushort)300, true);
            Assert.Equal("#DU030A000E01012C3F", Encoding.ASCII.GetString(write.Buffer));
            Assert.Equal("Unit.V4.H2U.Write", write.MessageType);
            Assert.True(write.IsValid);

            // Read and Write answer as every line's read and write do, built or parsed.
            var asRead = Assert.IsAssignableFrom<IH2UReadMessage>(read);
            Assert.Equal(0x0E, asRead.StartAddress);
            Assert.Equal(2, asRead.ByteCount);
            foreach (IBaseMessage built in new IBaseMessage[] { write, new H2UWriteMessage(write.Buffer) })
            {
                var asWrite = Assert.IsAssignableFrom<IH2UWriteMessage>(built);
                Assert.Equal(1, asWrite.CommitParams);
                Assert.Equal(new byte[] { 0x01, 0x2C }, asWrite.Data);
            }
        }

        [Fact]
        public void DallasReadsBackFromXml()
        {
            // Dallas (cmd 0x06), 28 data characters: the 16-character key, then the timestamp. Checksum 0x21.
            byte[] frame = Ascii("#DU001234061C00000A1B2C3D4E5F180C1F173B3B21");
            var dallas = Assert.IsType<U2HDallasMessage>(UnitMessageFactory.Factory.GetMessage(MessageDirection.U2H, frame));
            Assert.True(dallas.IsValid);
            var back = (U2HDallasMessage)UnitWire.AssertReadsBackFromXml(dallas.MessageTypeId, frame);
            Assert.Equal(Ascii("00000A1B2C3D4E5F"), back.DallasData);
            Assert.Equal(TIME, back.TimeStamp);
        }

        [Fact]
        public void ShortValueGivenAsBytesIsReadBigEndianAgainstTheLimits()
        {
            // 01 00 is 256, past the limit of 100 (in machine order it would pass as 1).
            var shortParam = new UnitParameterShort("Limit", 0x10, true, 0, 100);
            var ushortParam = new UnitParameterUShort("ULimit", 0x12, true, ParameterSecurityLevel.SwLdr, 0, 100);

            Assert.Throws<SOLRINEXProtocolException>(() => new H2UWriteUnitParameterMessage(shortParam, new byte[] { 0x01, 0x00 }, false));
            Assert.Throws<SOLRINEXProtocolException>(() => new H2UWriteUnitParameterMessage(ushortParam, new byte[] { 0x01, 0x00 }, false));
        }
    }
}
