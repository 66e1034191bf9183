using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.Factory;
using Xunit;

namespace Solrinex.Tests
{
    /// <summary>Collects what is written to System.Diagnostics.Trace while it is alive.</summary>
    internal sealed class TraceCapture : TraceListener
    {
        private readonly ConcurrentQueue<string> m_lines = new ConcurrentQueue<string>();

        public TraceCapture()
        {
            Trace.Listeners.Add(this);
        }

        public override void Write(string message) => m_lines.Enqueue(message);

        public override void WriteLine(string message) => m_lines.Enqueue(message);

        /// <summary>The first line holding the marker, waiting for it up to the given time.</summary>
        public string Find(string marker, int waitMs = 2000)
        {
            string line = null;
            Wait.Until(() => (line = m_lines.FirstOrDefault(l => l != null && l.Contains(marker))) != null, waitMs);
            return line;
        }

        protected override void Dispose(bool disposing)
        {
            Trace.Listeners.Remove(this);
            base.Dispose(disposing);
        }
    }

    internal static class Wait
    {
        public static bool Until(Func<bool> condition, int timeoutMs = 10000)
        {
            var sw = Stopwatch.StartNew();
            while (!condition())
            {
                if (sw.ElapsedMilliseconds > timeoutMs)
                    return false;
                Thread.Sleep(10);
            }
            return true;
        }
    }

    /// <summary>
    /// Unit frames made by hand from the wire layout (v5, v5.7 and v6 share the "#DS" header).
    /// </summary>
    internal static class UnitWire
    {
        /// <summary>The bytes followed by their XOR, the frames' checksum.</summary>
        public static byte[] Seal(params byte[] withoutChecksum)
        {
            byte xor = withoutChecksum.Aggregate((byte)0, (a, b) => (byte)(a ^ b));
            return withoutChecksum.Concat(new[] { xor }).ToArray();
        }

        /// <summary>The value big-endian in size bytes.</summary>
        public static byte[] BE(long value, int size)
        {
            return Enumerable.Range(0, size).Select(i => (byte)(value >> (8 * (size - 1 - i)))).ToArray();
        }

        /// <summary>U2H: "#DS" | unit id (4) | data length (2, counts the checksum) | command | data | XOR.</summary>
        public static byte[] U2HFrame(uint unitId, byte cmd, byte[] data, int dataLength = -1)
        {
            return Seal(Encoding.ASCII.GetBytes("#DS").Concat(BE(unitId, 4))
                            .Concat(BE(dataLength < 0 ? data.Length + 1 : dataLength, 2))
                            .Concat(new[] { cmd }).Concat(data).ToArray());
        }

        /// <summary>The message written as XML and read back through the factory by its type id.</summary>
        public static IBaseMessage XmlRoundTrip(IBaseMessage msg)
        {
            var stream = new MemoryStream();
            msg.Serialize(MessageSerialazationType.Xml, stream);
            stream.Position = 0;
            return UnitMessageFactory.Factory.DeserializeMessage(msg.MessageTypeId, stream, MessageSerialazationType.Xml);
        }

        /// <summary>
        /// Reads the frame as the message of the type id, writes it as XML and reads it back: the
        /// message read back has the frame as its buffer and writes the same XML.
        /// </summary>
        public static IBaseMessage AssertReadsBackFromXml(int typeId, byte[] frame)
        {
            IBaseMessage msg = UnitMessageFactory.Factory.GetMessage(typeId, frame);
            Assert.Equal(frame, msg.Buffer);
            IBaseMessage back = XmlRoundTrip(msg);
            Assert.Equal(msg.GetType(), back.GetType());
            Assert.Equal(frame, back.Buffer);
            Assert.Equal(Xml(msg), Xml(back));
            return back;
        }

        private static string Xml(IBaseMessage msg)
        {
            var stream = new MemoryStream();
            msg.Serialize(MessageSerialazationType.Xml, stream);
            return Encoding.UTF8.GetString(stream.ToArray());
        }

        /// <summary>H2U: "#DS" | data length (2) | command | data | XOR.</summary>
        public static byte[] H2U(byte cmd, byte[] data)
        {
            return Seal(Encoding.ASCII.GetBytes("#DS").Concat(BE(data.Length + 1, 2)).Concat(new[] { cmd }).Concat(data).ToArray());
        }
    }
}
