/*
 * Converts byte arrays to and from zlib format using ComponentAce streams held in memory. Compress
 * pushes the whole input through a ZOutputStream set to best compression, layered over a
 * MemoryStream, and returns the collected bytes. Uncompress wraps the input in a ZInputStream and
 * copies the decompressed bytes out one at a time until the end of the stream.
 */
using System.IO;
using System.Linq;
using ComponentAce.Compression.Libs.zlib;
 
namespace SOLRINEX.Framework.Protocol.Unit.v6.ComponentAce
{
    public static class ZLib
    {
        private static void CopyStream(System.IO.Stream input, System.IO.Stream output)
        {
            // The scratch buffer is sized to the whole input, so a MemoryStream input is copied in
            // a single read. An empty input gives a zero-length read, and the loop ends at once.
            byte[] buffer = new byte[input.Length];
            int len;
            while ((len = input.Read(buffer, 0, (int)input.Length)) > 0)
            {
                output.Write(buffer, 0, len);
            }
            output.Flush();
            // Closing the output here ends the zlib stream, so Compress reads ms only after this
            // call.
            output.Close();
        }
 
        public static byte[] Compress(byte[] buffer)
        {  

            byte[] retVal = null;
            MemoryStream ms = new MemoryStream();
            ZOutputStream ostream = new ZOutputStream(ms, zlibConst.Z_BEST_COMPRESSION);
            using (MemoryStream istream = new MemoryStream(buffer))
            {
                CopyStream(istream, ostream);
                // ToArray copies everything written into ms by the time CopyStream returns.
                retVal = ms.ToArray();

            }
            ms.Close();

            return retVal;

        }

        public static int CRC32(byte[] buffer)
        {

            return 0;
        }
 
        public static byte[] Uncompress(byte[] buffer)
        {
            byte[] retVal = null;
            using (MemoryStream ms = new MemoryStream())
            {
                using (MemoryStream istream = new MemoryStream(buffer))
                {
                    using (ZInputStream zinput = new ZInputStream(istream))
                    {
                        // Read returns -1 at the end of the stream, which ends the loop; every
                        // other value is one decompressed byte.
                        int zbyte = zinput.Read();
 
                        while (zbyte != -1)
                        {
                            ms.WriteByte((byte)zbyte);
                            zbyte = zinput.Read();
                        }
                    }
                    istream.Close();
                } 
                ms.Flush();
                retVal = ms.ToArray();
            }
 
            return retVal;
        }
    }
}
