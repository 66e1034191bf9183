/*
 * Tests that the message factory rebuilds messages by type id, from buffers, from framed streams
 * and from XML, packs mixed messages into bulks, sends them through a queue, and builds unit
 * messages from firmware stored in a database. Unit, App and Central each build one sample message
 * of a different kind, and most tests compare their Buffer bytes with what the factory rebuilds.
 * The two queue tests share one private queue path, which EmptyQueue drains before each test. The
 * database tests insert Units rows with random ids through Execute and delete them in finally
 * blocks, so a failing assertion still removes the rows.
 */
using System;
using System.IO;
using System.Linq;
using System.Messaging;
using MySqlConnector;
using SOLRINEX.Framework.Protocol.App.Messages.General;
using SOLRINEX.Framework.Protocol.Base.Interface.Exceptions;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Central.Messages;
using SOLRINEX.Framework.Protocol.Factory;
using SOLRINEX.Framework.Protocol.Unit.Interface.Exceptions;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.H2U;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using Xunit;

namespace Solrinex.Tests
{
    /// <summary>
    /// 009 MessageFactory over the three sub-factories, FactoryBulkMessage and MsmqMessageSender.
    /// </summary>
    public class FactoryTests
    {
        /// <summary>
        /// Unit id that the parsed GpsBuffer must report, checked after parsing the buffer.
        /// </summary>
        private const uint UNIT_ID = 123456;
        /// <summary>
        /// Fixed timestamp shared by App messages and SetRTC, so equality checks don't depend on
        /// the clock.
        /// </summary>
        private static readonly DateTime Time = new DateTime(2024, 3, 15, 10, 30, 0);
        private const string Rmc = "$GPRMC,103000,A,3203.1234,N,03448.5678,E,12";

        /// <summary>The v5 GPS report of the README example: "#DS" | unit | length | 12 | RMC | time | XOR.</summary>
        internal static readonly byte[] GpsBuffer = FromHex(
            "2344530001E24000320C244750524D432C3130333030302C412C333230332E313233342C4E2C30333434382E353637382C452C313218030F0A1E0090");

        /// <summary>
        /// Turns each pair of hex digits into one byte in base 16, so "0A1F" gives {10, 31}; a
        /// trailing odd digit is dropped because Length / 2 truncates.
        /// </summary>
        internal static byte[] FromHex(string sHex)
        {
            return Enumerable.Range(0, sHex.Length / 2).Select(i => Convert.ToByte(sHex.Substring(2 * i, 2), 16)).ToArray();
        }

        /// <summary>
        /// The message is parsed from GpsBuffer, so its runtime type and type id come from the
        /// buffer bytes, not from a chosen id.
        /// </summary>
        internal static IBaseMessage Unit() => MessageFactory.UnitMessageByBuffer(MessageDirection.U2H, GpsBuffer);

        /// <summary>
        /// Payload bytes run 0, 1, 2 and so on, cast to byte, so iSize 3 gives {0, 1, 2} and larger
        /// sizes repeat 0 to 255.
        /// </summary>
        internal static IBaseMessage App(int iSize = 3) =>
            new AppRawMessage(Time, Time, Enumerable.Range(0, iSize).Select(i => (byte)i).ToArray());

        /// <summary>
        /// Starts from an empty message fetched by id and sets two fields, so its Buffer carries
        /// values that later round trips must preserve; the cast requires the factory to map this
        /// id to AddOnMessage.
        /// </summary>
        internal static IBaseMessage Central()
        {
            var msg = (AddOnMessage)MessageFactory.GetMessage(0x30020001);
            msg.AddOn = 33;
            msg.OU = 7;
            return msg;
        }

        /// <summary>
        /// For each kind, the id alone must produce an empty message and a buffer-filled message of
        /// the same runtime type, and the type name looked up by id must match.
        /// </summary>
        [Fact]
        public void GetMessageRoutesEachIdToItsSubFactory()
        {
            foreach (IBaseMessage msg in new[] { Unit(), App(), Central() })
            {
                IBaseMessage empty = MessageFactory.GetMessage(msg.MessageTypeId);
                Assert.IsType(msg.GetType(), empty);
                Assert.Equal(msg.MessageTypeId, empty.MessageTypeId);

                IBaseMessage fromBuffer = MessageFactory.GetMessage(msg.MessageTypeId, msg.Buffer);
                Assert.IsType(msg.GetType(), fromBuffer);
                Assert.Equal(msg.Buffer, fromBuffer.Buffer);
                Assert.Equal(msg.MessageType, MessageFactory.GetMessageTypeName(msg.MessageTypeId));
            }
            // Parses GpsBuffer directly rather than reusing Unit(), so the unit id must be read
            // from the bytes.
            Assert.Equal(UNIT_ID, ((IU2HGPSMessage)MessageFactory.GetMessage(Unit().MessageTypeId, GpsBuffer)).UnitId);
            Assert.Equal(33, ((AddOnMessage)MessageFactory.GetMessage(0x30020001, Central().Buffer)).AddOn);
        }

        [Fact]
        public void UndefinedIdsAreRejected()
        {
            // 0x4... has no sub-factory; 0x6... other than the bulk id is in the Factory range but undefined.
            foreach (int id in new[] { 0x40000001, 0x60000002 })
            {
                // The message must contain the id as eight uppercase hex digits, so 0x40000001
                // appears as "0x40000001 is undefined".
                var ex = Assert.Throws<SOLRINEXProtocolException>(() => MessageFactory.GetMessage(id));
                Assert.Contains(string.Format("0x{0:X8} is undefined", id), ex.Message);
                Assert.Throws<SOLRINEXProtocolException>(() => MessageFactory.GetMessage(id, new byte[] { 1 }));
                Assert.Throws<SOLRINEXProtocolException>(() => MessageFactory.GetMessageTypeName(id));
            }
            // The factory number is derived from the type id: the bulk id yields 6 and the GPS
            // message id yields 2.
            Assert.Equal(6, MessageFactory.ExtractFactoryId(FactoryBulkMessage.MESSAGE_TYPE_ID));
            Assert.Equal(2, MessageFactory.ExtractFactoryId(Unit().MessageTypeId));
        }

        [Fact]
        public void DeserializesAFramedMessageAtTheStreamPosition()
        {
            // Five filler bytes come before the frame, so the test proves that reading starts at
            // the current Position and not at zero.
            var stream = new MemoryStream();
            stream.Write(new byte[] { 9, 9, 9, 9, 9 }, 0, 5);
            IBaseMessage central = Central();
            central.Serialize(MessageSerialazationType.Binary, stream);
            stream.Position = 5;

            var back = (AddOnMessage)MessageFactory.DeserializeMessage(stream);
            Assert.Equal(central.Buffer, back.Buffer);
            Assert.Equal(7, back.OU);
        }

        /// <summary>
        /// One bulk holds messages from three different sub-factories; reading it back by the bulk
        /// id must give each entry its original type and bytes, in order.
        /// </summary>
        [Fact]
        public void FactoryBulkOfMixedMessagesIsReadBackById()
        {
            var messages = new[] { Unit(), App(), Central() };
            var bulk = new FactoryBulkMessage(messages);

            var back = (FactoryBulkMessage)MessageFactory.GetMessage(FactoryBulkMessage.MESSAGE_TYPE_ID, bulk.Buffer);
            Assert.Equal(3, back.Count);
            for (int i = 0; i < 3; i++)
            {
                Assert.IsType(messages[i].GetType(), back.GetMessage(i));
                Assert.Equal(messages[i].Buffer, back.GetMessage(i).Buffer);
            }

            // Also through a framed stream, as MSMQ bodies are read.
            var stream = new MemoryStream();
            // Framed binary output from the bulk must be recognised by DeserializeMessage without
            // a type id and give identical bytes.
            bulk.Serialize(stream);
            stream.Position = 0;
            Assert.Equal(bulk.Buffer, MessageFactory.DeserializeMessage(stream).Buffer);
        }

        [Fact]
        public void FactoryBulkIsReadBackFromXml()
        {
            var bulk = new FactoryBulkMessage(new[] { Unit(), App(), Central() });
            var xml = new MemoryStream();
            bulk.Serialize(MessageSerialazationType.Xml, xml);
            xml.Position = 0;

            // Unlike the framed binary path, XML input needs the type id passed in explicitly.
            Assert.Equal(bulk.Buffer, MessageFactory.DeserializeMessage(FactoryBulkMessage.MESSAGE_TYPE_ID, xml, MessageSerialazationType.Xml).Buffer);
            // In a fresh process no serializer is cached for the id yet; SOLRINEXXmlSerializer builds it from the router's message.
            Assert.IsType<FactoryBulkMessage>(SOLRINEXXmlSerializer.Deserializer.GetMessage(FactoryBulkMessage.MESSAGE_TYPE_ID));
        }

        #region MSMQ over the local RabbitMQ broker

        /// <summary>
        /// Both queue tests use this private local queue, so each one depends on EmptyQueue
        /// clearing leftovers.
        /// </summary>
        private const string QueuePath = @".\private$\solrinex_tests_factory";

        /// <summary>
        /// Receives with a 0.2-second timeout until one attempt returns null, discarding stale
        /// bulks; the caller owns and disposes the returned queue.
        /// </summary>
        private static MessageQueue EmptyQueue()
        {
            var queue = new MessageQueue(QueuePath);
            while (Receive(queue, 0.2) != null) { }
            return queue;
        }

        /// <summary>
        /// A receive timeout raises MessageQueueException, which becomes null here; other queue
        /// errors of that type also become null. A received body that is not a FactoryBulkMessage
        /// fails the cast.
        /// </summary>
        private static FactoryBulkMessage Receive(MessageQueue queue, double dSeconds = 3)
        {
            try
            {
                using (Message msmq = queue.Receive(TimeSpan.FromSeconds(dSeconds)))
                    return (FactoryBulkMessage)MessageFactory.MSMQWrapper.Unwrap(msmq);
            }
            catch (MessageQueueException)
            {
                return null;
            }
        }

        /// <summary>
        /// The sender is created with a count limit of 2, so the first two Sends go out as one bulk
        /// and the third stays buffered until Dispose sends it.
        /// </summary>
        [Fact]
        public void MsmqSenderSendsFullBulksByCountAndTheRestOnDispose()
        {
            using (MessageQueue queue = EmptyQueue())
            {
                var messages = new[] { Unit(), App(), Central() };
                using (var sender = new MsmqMessageSender(new MessageQueue(QueuePath), false, 2))
                {
                    foreach (IBaseMessage msg in messages)
                        sender.Send(msg);

                    FactoryBulkMessage first = Receive(queue);
                    Assert.Equal(2, first.Count);
                    Assert.IsType(messages[0].GetType(), first.GetMessage(0));
                    Assert.Equal(messages[1].Buffer, first.GetMessage(1).Buffer);
                    // Proves the third message is still held by the sender while the sender is
                    // open.
                    Assert.Null(Receive(queue, 0.5));
                }

                // After the using block, Dispose has sent the leftover message as a bulk with one
                // entry.
                FactoryBulkMessage rest = Receive(queue);
                Assert.Equal(1, rest.Count);
                Assert.Equal(messages[2].Buffer, rest.GetMessage(0).Buffer);
            }
        }

        [Fact]
        public void MsmqSenderSplitsBulksByBytesAndLargeBulksUnwrap()
        {
            using (MessageQueue queue = EmptyQueue())
            {
                // Room for two frames: the third message starts the next bulk.
                IBaseMessage small = App(100);
                // Assumes each message takes 8 bytes of framing plus its buffer inside a bulk;
                // with buffer length L, a limit of 2(8+L)+1 fits two frames but not a third.
                int iFrame = 8 + small.Buffer.Length;
                // A count limit of int.MaxValue means only the byte limit can split the bulks.
                using (var sender = new MsmqMessageSender(new MessageQueue(QueuePath), false, int.MaxValue, 2 * iFrame + 1))
                {
                    sender.Send(small);
                    sender.Send(App(100));
                    sender.Send(App(100));
                    Assert.Equal(2, Receive(queue).Count);
                }
                Assert.Equal(1, Receive(queue).Count);

                // A bulk larger than the old 400 KB read limit, well under the sender's default.
                IBaseMessage large = App(600 * 1024);
                // No limits are passed here, so the sender's default limits apply to the 600 KB
                // payload.
                using (var sender = new MsmqMessageSender(new MessageQueue(QueuePath), false))
                    sender.Send(large);
                // A longer timeout gives the large body time to arrive.
                FactoryBulkMessage back = Receive(queue, 10);
                Assert.Equal(large.Buffer, back.GetMessage(0).Buffer);
            }
        }

        #endregion

        #region Unit helpers and the firmware lookup in CoreDB (local MariaDB)

        /// <summary>
        /// The same connection string is given to MessageFactory in NewUnit, so the factory's
        /// firmware lookups read the rows these tests write.
        /// </summary>
        private const string CoreDb = "Server=localhost;Database=CoreDB;User ID=solrinex;Password=solrinex";
        /// <summary>
        /// Random is not thread-safe, so NewUnit locks on it before drawing an id.
        /// </summary>
        private static readonly Random s_Random = new Random();

        private static void Execute(string sql, uint uiUnitId, string sFirmware = null)
        {
            using (var connection = new MySqlConnection(CoreDb))
            using (var command = new MySqlCommand(sql, connection))
            {
                command.Parameters.AddWithValue("@UnitId", (int)uiUnitId);
                command.Parameters.AddWithValue("@Fw", (object)sFirmware ?? DBNull.Value);
                connection.Open();
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Draws an id from 100000000 up to but not including int.MaxValue, keeping test rows apart
        /// from fixed ids such as UNIT_ID, and sets the factory connection string before any
        /// lookup.
        /// </summary>
        private static uint NewUnit(string sFirmware)
        {
            MessageFactory.ConnectionString = CoreDb;
            uint uiUnitId;
            lock (s_Random)
                uiUnitId = (uint)s_Random.Next(100000000, int.MaxValue);
            Execute("INSERT INTO Units (UnitId, FirmWareVersion) VALUES (@UnitId, @Fw)", uiUnitId, sFirmware);
            return uiUnitId;
        }

        [Fact]
        public void UnitMessagesByNameTakeTheFirmwareFromCoreDbThenFromTheCache()
        {
            uint uiUnitId = NewUnit("5340");
            try
            {
                // The factory reads firmware "5340" for this unit from CoreDB and builds SetRTC
                // for that firmware.
                var setRtc = (IH2USetRTCMessage)MessageFactory.UnitMessageByName(MessageDirection.H2U, "SetRTC", uiUnitId, Time);
                Assert.Equal(Time, setRtc.TimeStamp);
                var read = (IH2UReadMessage)MessageFactory.UnitReadMessageByParamName("SessionTimeout", uiUnitId);
                // The register address for the parameter must match the firmware's parameter
                // table.
                Assert.Equal(0x5000FC0C, read.StartAddress);
                Assert.Contains(MessageFactory.UnitListReadParameters(uiUnitId), p => p.Name == "UnitId");
                Assert.Contains(MessageFactory.UnitListWriteParameters(uiUnitId), p => p.Name == "SessionTimeout");
                // With a unit id the firmware argument is not used.
                Assert.True(MessageFactory.UnitIsWriteParamSupported(0, "SessionTimeout", uiUnitId));

                // The row loses its firmware: the cache still answers, a forced read does not.
                Execute("UPDATE Units SET FirmWareVersion = @Fw WHERE UnitId = @UnitId", uiUnitId);
                // The UPDATE binds no firmware, so the column is now NULL, yet the cached version
                // 5340 is still returned.
                Assert.Equal(5340, MessageFactory.UnitGetUnitFwVersion(uiUnitId));
                Assert.IsAssignableFrom<IH2UReadMessage>(MessageFactory.UnitReadMessageByParamName("SessionTimeout", uiUnitId));
                // Passing true forces the row to be read again, and the NULL firmware raises
                // NoFirmwareException.
                Assert.Throws<NoFirmwareException>(() => MessageFactory.GetUnitFirmwareVersion(uiUnitId, true));
            }
            finally
            {
                Execute("DELETE FROM Units WHERE UnitId = @UnitId", uiUnitId);
            }
        }

        [Fact]
        public void UnknownUnitsAndUnitsWithoutFirmwareAreRejected()
        {
            uint uiNoFirmware = NewUnit(null);
            uint uiNotNumeric = NewUnit("v5");
            try
            {
                // Deletes any row at this neighbouring id, so the next call meets a unit that is
                // absent from the table.
                Execute("DELETE FROM Units WHERE UnitId = @UnitId", uiNoFirmware + 1);
                // No row gives UnknownUnitException, a NULL firmware gives NoFirmwareException,
                // and the non-numeric "v5" also gives NoFirmwareException.
                Assert.Throws<UnknownUnitException>(() => MessageFactory.UnitMessageByName(MessageDirection.H2U, "SetRTC", uiNoFirmware + 1, Time));
                Assert.Throws<NoFirmwareException>(() => MessageFactory.UnitMessageByName(MessageDirection.H2U, "SetRTC", uiNoFirmware, Time));
                Assert.Throws<NoFirmwareException>(() => MessageFactory.UnitReadMessageByParamName("SessionTimeout", uiNotNumeric));
            }
            finally
            {
                Execute("DELETE FROM Units WHERE UnitId = @UnitId", uiNoFirmware);
                Execute("DELETE FROM Units WHERE UnitId = @UnitId", uiNotNumeric);
            }
        }

        #endregion
    }
}
