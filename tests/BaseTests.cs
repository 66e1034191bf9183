/*
 * Exercises App message serialization end to end. A message writes itself as a binary frame, as
 * XML with or without a header, or inside a bulk message, and a MessageDeserializer built on
 * AppMessageFactory.Factory reads it back by type id. A frame helper and a deserializer capped at
 * 64 bytes feed malformed frames straight to the reader. Protobuf and XML extension methods are
 * checked on AppData payload subtypes, and the MSMQ wrapper on a wrapped raw message. Tests share
 * only the static deserializer and the fixed UTC time, and none of them changes either.
 */
using System;
using System.IO;
using System.Linq;
using SOLRINEX.Framework.Protocol.App.Factory;
using SOLRINEX.Framework.Protocol.App.Interface.Messages.Proto;
using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto;
using SOLRINEX.Framework.Protocol.App.Messages.General;
using SOLRINEX.Framework.Protocol.Base;
using SOLRINEX.Framework.Protocol.Base.Interface.Exceptions;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Base.Protobuf;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using Xunit;

namespace Solrinex.Tests
{
    /// <summary>
    /// The Base pieces at work under real application messages (AppRawMessage, AppBulkMessage,
    /// the AppData payloads) and the App factory.
    /// </summary>
    public class BaseTests
    {
        /// <summary>
        /// Shared by all tests here; type ids are resolved through the App factory.
        /// </summary>
        private static readonly MessageDeserializer s_Deserializer = new MessageDeserializer(AppMessageFactory.Factory);

        private static readonly DateTime s_Time = new DateTime(2024, 3, 15, 10, 30, 0, DateTimeKind.Utc);

        /// <summary>
        /// Both time arguments are s_Time, and the byte array becomes RawData, as the round trips
        /// check.
        /// </summary>
        private static AppRawMessage Raw(params byte[] data) => new AppRawMessage(s_Time, s_Time, data);

        /// <summary>A deserializer whose messages may be at most 64 bytes long.</summary>
        private sealed class SizedDeserializer : MessageDeserializer
        {
            public SizedDeserializer() : base(AppMessageFactory.Factory) { }

            /// <summary>
            /// Returns 64 for every type id, so any frame declaring a longer body is rejected, as
            /// the oversize test shows.
            /// </summary>
            protected override int GetMessageMaxSize(int iMsgTypeId) { return 64; }
        }

        /// <summary>
        /// Writes the layout the first test asserts: the type id as an Int32, the declared length
        /// as an Int32, then the body. Length and body are written separately so callers can make
        /// them disagree. Position is reset to 0 so the deserializer reads from the start.
        /// </summary>
        private static MemoryStream Frame(int iTypeId, int iLength, byte[] body)
        {
            var ms = new MemoryStream();
            var w = new BinaryWriter(ms);
            w.Write(iTypeId); w.Write(iLength); w.Write(body);
            w.Flush();
            ms.Position = 0;
            return ms;
        }

        [Fact]
        public void BinaryRoundTripThroughSerializeAndMessageDeserializer()
        {
            var msg = Raw(1, 2, 3);
            var ms = new MemoryStream();
            msg.Serialize(MessageSerialazationType.Binary, ms);

            byte[] frame = ms.ToArray();
            // Bytes 0-3 hold the type id and bytes 4-7 the buffer length; with three data bytes
            // the buffer is ConstantSize + 3.
            Assert.Equal(msg.MessageTypeId, BitConverter.ToInt32(frame, 0));
            Assert.Equal(msg.Buffer.Length, BitConverter.ToInt32(frame, 4));
            Assert.Equal(msg.ConstantSize + 3, msg.Buffer.Length);

            var back = (AppRawMessage)s_Deserializer.Deserialize(new MemoryStream(frame));
            Assert.Equal(new byte[] { 1, 2, 3 }, back.RawData);
            Assert.Equal(s_Time, back.MessageTime);
            Assert.Equal(msg.Buffer, back.Buffer);
        }

        [Fact]
        public void MessageDeserializerRejectsOversizedAndTruncatedFrames()
        {
            int iRawId = Raw().MessageTypeId;
            // A declared length of 65 is one over the cap of 64. The second case declares 12 bytes
            // but supplies only 11, so the reader reports the mismatch.
            var tooLong = Assert.Throws<SOLRINEXProtocolException>(() => new SizedDeserializer().Deserialize(Frame(iRawId, 65, new byte[65])));
            Assert.Contains("exceeds maximum length 64", tooLong.Message);

            var truncated = Assert.Throws<SOLRINEXProtocolException>(() => s_Deserializer.Deserialize(Frame(iRawId, 12, new byte[11])));
            Assert.Contains("does not match the available data", truncated.Message);
        }

        [Fact]
        public void XmlRoundTripThroughMessageSerializerAndXmlSerializerCache()
        {
            var msg = Raw(42, 0, 7);
            msg.RoutingKey = 99;
            var ms = new MemoryStream();
            msg.Serialize(MessageSerialazationType.Xml, ms);
            // TrimStart removes a UTF-8 byte-order mark, if the writer emitted one, so the check
            // sees the XML declaration itself.
            Assert.StartsWith("<?xml", System.Text.Encoding.UTF8.GetString(ms.ToArray()).TrimStart('\uFEFF'));

            ms.Position = 0;
            var back = (AppRawMessage)s_Deserializer.Deserialize(msg.MessageTypeId, ms, MessageSerialazationType.Xml);
            Assert.Equal(new byte[] { 42, 0, 7 }, back.RawData);
            Assert.Equal(99u, back.RoutingKey);
            // The read-back time is converted to UTC before comparing, so the check holds whatever
            // DateTimeKind the XML reader assigns.
            Assert.Equal(msg.MessageTime, back.MessageTime.ToUniversalTime());
            Assert.Equal(msg.Buffer, back.Buffer);

            var noHeader = new MemoryStream();
            // The XML_NO_HEADER output must omit the declaration entirely.
            msg.Serialize(MessageSerialazationType.XML_NO_HEADER, noHeader);
            Assert.DoesNotContain("<?xml", System.Text.Encoding.UTF8.GetString(noHeader.ToArray()));
        }

        [Fact]
        public void XmlReadOfAnUnknownTypeIdIsAProtocolError()
        {
            Assert.ThrowsAny<SOLRINEXProtocolException>(() => s_Deserializer.Deserialize(0x10F0FFFF, new MemoryStream(new byte[] { 1 }), MessageSerialazationType.Xml));
        }

        [Fact]
        public void BulkMessageCarriesFramesBinaryAndXml()
        {
            var bulk = new AppBulkMessage(new IBaseMessage[] { Raw(1), Raw(2, 2) });
            Assert.Equal(2, bulk.Count);
            // GetMessage(i) returns the message whose MessageIndex is i.
            Assert.Equal(1, bulk.GetMessage(1).MessageIndex);

            var fromBuffer = new AppBulkMessage(bulk.Buffer);
            // A bulk message rebuilt from another's Buffer yields the same inner messages in
            // order, here with RawData lengths 1 and 2.
            Assert.Equal(new[] { 1, 2 }, fromBuffer.Cast<AppRawMessage>().Select(m => m.RawData.Length));

            var framed = new MemoryStream();
            bulk.Serialize(framed);
            var read = (AppBulkMessage)s_Deserializer.Deserialize(new MemoryStream(framed.ToArray()));
            Assert.Equal(new byte[] { 2, 2 }, read.Cast<AppRawMessage>().Last().RawData);

            var xml = new MemoryStream();
            bulk.Serialize(MessageSerialazationType.Xml, xml);
            xml.Position = 0;
            var fromXml = (AppBulkMessage)s_Deserializer.Deserialize(bulk.MessageTypeId, xml, MessageSerialazationType.Xml);
            Assert.Equal(bulk.Buffer, fromXml.Buffer);

            // Dropping the final byte of a valid bulk buffer must raise a protocol exception
            // rather than yield a shorter list.
            Assert.Throws<SOLRINEXProtocolException>(() => new AppBulkMessage(bulk.Buffer.Take(bulk.Buffer.Length - 1).ToArray()));
        }

        [Fact]
        public void ProtoAndXmlRoundTripOfAPayloadWithSubTypes()
        {
            var time = new DateTime(2024, 3, 15, 10, 30, 0, DateTimeKind.Local);
            AppData data = new EcmDataData { UnitId = 9, MessageTime = time, EcmData = new EcmParamsDictionary { { 1, "a" }, { 5, "b" } } };

            // A round trip through the AppData base type must restore the EcmDataData subtype, its
            // ECM source and the Local DateTimeKind of MessageTime.
            var back = data.ProtoSerialize().ProtoDeserialize<AppData>();
            var ecm = Assert.IsType<EcmDataData>(back);
            Assert.Equal(9u, ecm.UnitId);
            Assert.Equal(Source.ECM, ecm.Source);
            Assert.Equal(time, ecm.MessageTime);
            Assert.Equal(DateTimeKind.Local, ecm.MessageTime.Kind);
            Assert.Equal("b", ecm[5]);

            // Three levels below the root: BackingData : BackingStartData : UnitSessionData : AppData.
            var backing = new BackingData { TimeParkedSeconds = 30, EndLocation = new LocationInfo { Latitude = 1.5 } }.ProtoSerialize<AppData>().ProtoDeserialize<AppData>();
            Assert.Equal(1.5, Assert.IsType<BackingData>(backing).EndLocation.Latitude);
            Assert.Equal(30, ((BackingData)backing).TimeParkedSeconds);

            var xml = data.XmlSerialize();
            var fromXml = Assert.IsType<EcmDataData>(xml.XmlDeserialize<AppData>());
            Assert.Equal(9u, fromXml.UnitId);
            Assert.Equal("a", fromXml[1]);
        }

        [Fact]
        public void MsmqWrapUnwrapKeepsRoutingKeyAndTime()
        {
            var msg = Raw(5);
            msg.RoutingKey = 1234;
            var time = new DateTime(2024, 1, 2, 3, 4, 5, DateTimeKind.Utc);

            using (var msmq = AppMessageFactory.Factory.MSMQWrapper.Wrap(msg, MessageSerialazationType.Binary, time, null, false))
            {
                // The label is expected to be the message's type name with a trailing slash, and
                // AppSpecific carries the type id.
                Assert.Equal("App.GENERAL.Raw/", msmq.Label);
                Assert.Equal(msg.MessageTypeId, msmq.AppSpecific);
                Assert.False(msmq.Recoverable);

                var back = (AppRawMessage)AppMessageFactory.Factory.MSMQWrapper.Unwrap(msmq);
                Assert.Equal(new byte[] { 5 }, back.RawData);
                Assert.Equal(1234u, back.RoutingKey);
                // The unwrapped MessageTime is the time passed to Wrap, not the s_Time the message
                // was built with.
                Assert.Equal(time, back.MessageTime);
            }
        }
    }
}
