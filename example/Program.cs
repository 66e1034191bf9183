using System;
using System.IO;
using System.Text;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Factory;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message;

namespace Example
{
    /// <summary>
    /// Parses a U2H unit message given as hex on the command line and prints its type name and XML.
    /// Usage: Example.exe HEX
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("Usage: Example.exe HEX");
                return 2;
            }

            // An odd-length argument drops its last digit because Length / 2 truncates, so "ABC"
            // yields the single byte 0xAB. A non-hex pair throws FormatException.
            byte[] buffer = FromHex(args[0]);
            IBaseMessage message = MessageFactory.UnitMessageByBuffer(MessageDirection.U2H, buffer);
            Console.WriteLine(message.MessageType);

            using (var stream = new MemoryStream())
            {
                message.Serialize(MessageSerialazationType.Xml, stream);
                // A byte-order mark written by the serializer survives GetString as U+FEFF.
                // Trimming it makes the output begin at the XML.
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
