using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using SOLRINEX.Framework.Protocol.Base;
using SOLRINEX.Framework.Protocol.Base.Factory;
using SOLRINEX.Framework.Protocol.Base.Interface;
using SOLRINEX.Framework.Protocol.Base.Interface.Exceptions;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Base.Message;
using SOLRINEX.Framework.Protocol.Base.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Protobuf;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using Xunit;

namespace Solrinex.Tests
{
    #region Minimal message, bulk and factory of the tests' own

    public class TestMessage : BaseMessage
    {
        public const int TYPE_ID = 0x10F00042;
        public const string TYPE_NAME = "App.TEST.Test";
        private const short TEXT_SIZE = 8;

        public TestMessage() : this(0, string.Empty) { }

        public TestMessage(int iValue, string sText) : base(TYPE_NAME, TYPE_ID)
        {
            AddField(new MessageFieldInt("Value", iValue));
            AddField(new MessageFieldString("Text", TEXT_SIZE, sText));
            FieldsToBuffer();
        }

        public TestMessage(byte[] buffer) : base(TYPE_NAME, TYPE_ID, buffer)
        {
            AddField(new MessageFieldInt("Value"));
            AddField(new MessageFieldString("Text", TEXT_SIZE, TEXT_SIZE));
            BufferToFields();
        }

        public int Value
        {
            get { return (int)this["Value"].GetValue(); }
            set { ((MessageFieldInt)this["Value"]).SetValue(value); FieldsToBuffer(); }
        }

        public string Text
        {
            get { return (string)this["Text"].GetValue(); }
            set { ((MessageFieldString)this["Text"]).SetValue(value, false); FieldsToBuffer(); }
        }

        public override int ConstantSize { get { return base.ConstantSize + MessageFieldInt.SIZE + TEXT_SIZE; } }

        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement("Test");
            Value = int.Parse(reader.GetAttribute("Value"));
            Text = reader.GetAttribute("Text");
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement("Test");
            writer.WriteAttributeString("Value", Value.ToString());
            writer.WriteAttributeString("Text", Text);
            writer.WriteEndElement();
        }
    }

    public class TestBulkMessage : BulkMessage
    {
        public const int TYPE_ID = 0x10F00043;

        public TestBulkMessage() : this((IEnumerable<IBaseMessage>)null) { }
        public TestBulkMessage(IEnumerable<IBaseMessage> messages) : base("App.TEST.Bulk", TYPE_ID, messages) { }
        public TestBulkMessage(byte[] buffer) : base("App.TEST.Bulk", TYPE_ID, buffer) { }

        protected override IBaseMessage GetMessage(int iMsgTypeId, byte[] buffer)
        {
            return TestFactory.Factory.GetMessage(iMsgTypeId, buffer);
        }

        protected override string GetMessageTypeName(int iMsgTypeId)
        {
            return TestFactory.Factory.GetMessageTypeName(iMsgTypeId);
        }
    }

    public class TestFactory : BaseMessageFactory
    {
        public static readonly TestFactory Factory = new TestFactory();

        private TestFactory() : base(MessageFactoryType.App) { }

        public override IBaseMessage GetMessage(int iMsgTypeId)
        {
            return GetMessage(iMsgTypeId, null);
        }

        public override IBaseMessage GetMessage(int iMsgTypeId, byte[] buffer)
        {
            switch (iMsgTypeId)
            {
                case TestMessage.TYPE_ID: return buffer == null ? new TestMessage() : new TestMessage(buffer);
                case TestBulkMessage.TYPE_ID: return buffer == null ? new TestBulkMessage() : new TestBulkMessage(buffer);
                default: return null;
            }
        }

        public override int GetMessageTypeId(string sMsgType) { return sMsgType == TestMessage.TYPE_NAME ? TestMessage.TYPE_ID : -1; }

        public override int GetMessageMaxSize(int iMsgTypeId) { return iMsgTypeId == TestMessage.TYPE_ID ? 64 : -1; }

        public override string GetMessageTypeName(int iMsgTypeId) { return iMsgTypeId == TestMessage.TYPE_ID ? TestMessage.TYPE_NAME : null; }
    }

    [ProtoContract]
    public class TestData : IProtoMessage<TestData>
    {
        [ProtoMember(1), XmlIgnore]
        public ProtoDateTime TimeWrapper { get; set; }

        [ProtoMember(2)]
        public string Name { get; set; }

        [XmlAttribute]
        public DateTime Time { get { return TimeWrapper; } set { TimeWrapper = value; } }

        public int RoutingKey { get { return 7; } }
        public bool IsValid { get { return true; } }
    }

    [ProtoContract(10)]
    public class TestSpeedData : TestData
    {
        [ProtoMember(1)]
        public int SpeedKmh { get; set; }

        [ProtoMember(2)]
        public EcmParamsDictionary Ecm { get; set; }
    }

    [ProtoContract(tag: 11)]
    public class TestOtherData : TestData
    {
        [ProtoMember(1)]
        public string Other { get; set; }
    }

    #endregion

    public class BaseTests
    {
        private static readonly MessageDeserializer s_Deserializer = new MessageDeserializer(TestFactory.Factory);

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
            var msg = new TestMessage(-123456, "abc");
            var ms = new MemoryStream();
            msg.Serialize(MessageSerialazationType.Binary, ms);

            byte[] frame = ms.ToArray();
            Assert.Equal(TestMessage.TYPE_ID, BitConverter.ToInt32(frame, 0));
            Assert.Equal(msg.Buffer.Length, BitConverter.ToInt32(frame, 4));
            Assert.Equal(msg.ConstantSize, msg.Buffer.Length);

            var back = (TestMessage)s_Deserializer.Deserialize(new MemoryStream(frame));
            Assert.Equal(-123456, back.Value);
            Assert.Equal("abc", back.Text);
            Assert.Equal(msg.Buffer, back.Buffer);
        }

        [Fact]
        public void MessageDeserializerRejectsOversizedAndTruncatedFrames()
        {
            var tooLong = Assert.Throws<SOLRINEXProtocolException>(() => s_Deserializer.Deserialize(Frame(TestMessage.TYPE_ID, 65, new byte[65])));
            Assert.Contains("exceeds maximum length 64", tooLong.Message);

            var truncated = Assert.Throws<SOLRINEXProtocolException>(() => s_Deserializer.Deserialize(Frame(TestMessage.TYPE_ID, 12, new byte[11])));
            Assert.Contains("does not match the available data", truncated.Message);
        }

        [Fact]
        public void XmlRoundTripThroughMessageSerializerAndXmlSerializerCache()
        {
            var msg = new TestMessage(42, "xml") { RoutingKey = 99, MessageTime = new DateTime(2024, 3, 15, 10, 30, 0, DateTimeKind.Utc) };
            var ms = new MemoryStream();
            msg.Serialize(MessageSerialazationType.Xml, ms);
            Assert.StartsWith("<?xml", System.Text.Encoding.UTF8.GetString(ms.ToArray()).TrimStart('\uFEFF'));

            ms.Position = 0;
            var back = (TestMessage)s_Deserializer.Deserialize(TestMessage.TYPE_ID, ms, MessageSerialazationType.Xml);
            Assert.Equal(42, back.Value);
            Assert.Equal("xml", back.Text);
            Assert.Equal(99u, back.RoutingKey);
            Assert.Equal(msg.MessageTime, back.MessageTime.ToUniversalTime());
            Assert.Equal(msg.Buffer, back.Buffer);

            var noHeader = new MemoryStream();
            msg.Serialize(MessageSerialazationType.XML_NO_HEADER, noHeader);
            Assert.DoesNotContain("<?xml", System.Text.Encoding.UTF8.GetString(noHeader.ToArray()));
        }

        [Fact]
        public void XmlReadOfAnUnknownTypeIdIsAProtocolError()
        {
            Assert.Throws<SOLRINEXProtocolException>(() => s_Deserializer.Deserialize(0x10F0FFFF, new MemoryStream(new byte[] { 1 }), MessageSerialazationType.Xml));
        }

        [Fact]
        public void BulkMessageCarriesFramesBinaryAndXml()
        {
            var bulk = new TestBulkMessage(new IBaseMessage[] { new TestMessage(1, "one"), new TestMessage(2, "two") });
            Assert.Equal(2, bulk.Count);
            Assert.Equal(1, bulk.GetMessage(1).MessageIndex);

            var fromBuffer = new TestBulkMessage(bulk.Buffer);
            Assert.Equal(new[] { 1, 2 }, fromBuffer.Cast<TestMessage>().Select(m => m.Value));

            var framed = new MemoryStream();
            bulk.Serialize(framed);
            var read = (TestBulkMessage)s_Deserializer.Deserialize(new MemoryStream(framed.ToArray()));
            Assert.Equal(new[] { "one", "two" }, read.Cast<TestMessage>().Select(m => m.Text));

            var xml = new MemoryStream();
            bulk.Serialize(MessageSerialazationType.Xml, xml);
            xml.Position = 0;
            var fromXml = (TestBulkMessage)s_Deserializer.Deserialize(TestBulkMessage.TYPE_ID, xml, MessageSerialazationType.Xml);
            Assert.Equal(bulk.Buffer, fromXml.Buffer);

            Assert.Throws<SOLRINEXProtocolException>(() => new TestBulkMessage(bulk.Buffer.Take(bulk.Buffer.Length - 1).ToArray()));
        }

        [Fact]
        public void ProtoAndXmlRoundTripOfAPayloadWithSubTypes()
        {
            var time = new DateTime(2024, 3, 15, 10, 30, 0, DateTimeKind.Local);
            TestData data = new TestSpeedData { Name = "truck", Time = time, SpeedKmh = 88, Ecm = new EcmParamsDictionary { { 1, "a" }, { 5, "b" } } };

            var back = data.ProtoSerialize().ProtoDeserialize<TestData>();
            var speed = Assert.IsType<TestSpeedData>(back);
            Assert.Equal("truck", speed.Name);
            Assert.Equal(88, speed.SpeedKmh);
            Assert.Equal(time, speed.Time);
            Assert.Equal(DateTimeKind.Local, speed.Time.Kind);
            Assert.Equal("b", speed.Ecm[5]);

            var other = new TestOtherData { Name = "o", Other = "x" }.ProtoSerialize<TestData>().ProtoDeserialize<TestData>();
            Assert.Equal("x", Assert.IsType<TestOtherData>(other).Other);

            var xml = data.XmlSerialize();
            var fromXml = Assert.IsType<TestSpeedData>(xml.XmlDeserialize<TestData>());
            Assert.Equal(88, fromXml.SpeedKmh);
            Assert.Equal("a", fromXml.Ecm[1]);
            Assert.Equal(typeof(TestData), typeof(TestSpeedData).GetRootProtoType());
        }

        [Fact]
        public void MsmqWrapUnwrapKeepsRoutingKeyAndTime()
        {
            var msg = new TestMessage(5, "mq") { RoutingKey = 1234 };
            var time = new DateTime(2024, 1, 2, 3, 4, 5, DateTimeKind.Utc);

            using (var msmq = TestFactory.Factory.MSMQWrapper.Wrap(msg, MessageSerialazationType.Binary, time, null, false))
            {
                Assert.Equal(TestMessage.TYPE_NAME + "/", msmq.Label);
                Assert.Equal(TestMessage.TYPE_ID, msmq.AppSpecific);
                Assert.False(msmq.Recoverable);

                var back = (TestMessage)TestFactory.Factory.MSMQWrapper.Unwrap(msmq);
                Assert.Equal(5, back.Value);
                Assert.Equal(1234u, back.RoutingKey);
                Assert.Equal(time, back.MessageTime);
            }
        }

        [Fact]
        public void MessageExtensionToleratesMissingBytes()
        {
            var ext = new BaseMessageExtension((byte[])null);
            Assert.Equal(MessageSerialazationType.Binary, ext.SerialazationType);
            Assert.Equal(DateTime.MinValue, ext.MessageTime);
            Assert.Equal(0u, new BaseMessageExtension(new byte[3]).RoutingKey);
        }
    }
}
