/*
 * Builds the extension either from a message, taking its type id and routing key, or from received
 * bytes read at fixed offsets 0, 4, 5 and 9. ToByteArray writes the fields in that same order, so
 * its output parses back into equal values.
 */
using System;
using System.IO;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;

namespace SOLRINEX.Framework.Protocol.Base.Message
{
    /// <summary>
    /// The MSMQ Extension bytes of a wrapped message: type id (Int32), serialization type (byte),
    /// routing key (UInt32) and message time (Int64, DateTime.ToBinary), little-endian, 17 bytes.
    /// </summary>
    public class BaseMessageExtension
    {
        /// <summary>
        /// 4 + 1 + 4 + 8 = 17 bytes; it serves only as the stream's starting capacity.
        /// </summary>
        private const int SIZE = sizeof(int) + sizeof(byte) + sizeof(uint) + sizeof(long);

        public BaseMessageExtension(IBaseMessage msg, MessageSerialazationType eSerialazationType, DateTime dtMessageTime)
        {
            MessageTypeId = msg.MessageTypeId;
            SerialazationType = eSerialazationType;
            RoutingKey = msg.RoutingKey;
            // The time comes from the caller, not from msg.MessageTime.
            MessageTime = dtMessageTime;
        }

        /// <summary>
        /// Parses the extension bytes that ToByteArray wrote.
        /// </summary>
        public BaseMessageExtension(byte[] byarrExtension)
        {
            // The array must hold at least 17 bytes, since the Int64 read at offset 9 needs bytes
            // 9 to 16; a shorter array throws.
            MessageTypeId = BitConverter.ToInt32(byarrExtension, 0);
            // The enum cast does not check the value, so an undefined byte is kept as it is.
            SerialazationType = (MessageSerialazationType) byarrExtension[4];
            RoutingKey = BitConverter.ToUInt32(byarrExtension, 5);
            // ToBinary keeps the DateTimeKind, so FromBinary brings back a UTC or local time as it
            // was.
            MessageTime = DateTime.FromBinary(BitConverter.ToInt64(byarrExtension, 9));
        }

        public int MessageTypeId { get; private set; }

        public MessageSerialazationType SerialazationType { get; private set; }

        public uint RoutingKey { get; private set; }

        public DateTime MessageTime { get; private set; }

        public byte[] ToByteArray()
        {
            using (var ms = new MemoryStream(SIZE))
            using (var writer = new BinaryWriter(ms))
            {
                writer.Write(MessageTypeId);
                writer.Write((byte) SerialazationType);
                writer.Write(RoutingKey);
                writer.Write(MessageTime.ToBinary());
                writer.Flush();
                // ToArray returns only the 17 bytes written, not the buffer's capacity.
                return ms.ToArray();
            }
        }
    }
}
