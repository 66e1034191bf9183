using System;
using System.IO;
using System.Text;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Factory;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message;

namespace Example
{
    /// <summary>
    /// Parses a unit message given as hex on the command line and prints its type name and XML.
    /// Usage: Example.exe HEX [U2H|H2U]   (the direction defaults to U2H)
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("Usage: Example.exe HEX [U2H|H2U]");
                return 2;
            }

            byte[] buffer = FromHex(args[0]);
            var direction = args.Length > 1
                ? (MessageDirection)Enum.Parse(typeof(MessageDirection), args[1], true)
                : MessageDirection.U2H;

            IBaseMessage message = MessageFactory.UnitMessageByBuffer(direction, buffer);
            Console.WriteLine(message.MessageType);

            using (var stream = new MemoryStream())
            {
                message.Serialize(MessageSerialazationType.Xml, stream);
                Console.WriteLine(Encoding.UTF8.GetString(stream.ToArray()).TrimStart('\uFEFF'));
            }
            return 0;
        }

        private static byte[] FromHex(string sHex)
        {
            var buffer = new byte[sHex.Length / 2];
            for (int i = 0; i < buffer.Length; i++)
                buffer[i] = Convert.ToByte(sHex.Substring(2 * i, 2), 16);
            return buffer;
        }
    }
}
