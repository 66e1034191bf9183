/*
 * Wraps the ComponentAce zlib streams for whole-buffer compression and decompression, and adds a
 * table-free CRC-32. Compress pushes the input through a ZOutputStream into memory at best
 * compression, Uncompress pulls bytes one at a time from a ZInputStream until it reports the end,
 * and CRC32 works apart from both.
 */
using ComponentAce.Compression.Libs.zlib;
using System.IO;

namespace SOLRINEX.Framework.Protocol.Unit.v5.ComponentAce
{
    public static class ZLib
    {
        /// <summary>
        /// Each read asks for the whole input length, so a MemoryStream source normally copies in
        /// one pass and an empty one skips the loop. Compress reads outMemoryStream only after the
        /// Close here has finished the compressed stream.
        /// </summary>
        private static void CopyStream(System.IO.Stream input, System.IO.Stream output)
        {
            byte[] buffer = new byte[input.Length];
            int len;
            while ((len = input.Read(buffer, 0, (int)input.Length)) > 0)
            {
                output.Write(buffer, 0, len);
            }
            output.Flush();
            output.Close();
        }

        public static byte[] Compress(byte[] buffer)
        {
            byte[] bCompressedData = null;


            MemoryStream outMemoryStream = new MemoryStream();
            ZOutputStream outZStream = new ZOutputStream(outMemoryStream, zlibConst.Z_BEST_COMPRESSION);
            using (MemoryStream inMemoryStream = new MemoryStream(buffer))
            {
                CopyStream(inMemoryStream, outZStream);
                bCompressedData = outMemoryStream.ToArray();
            }
            outMemoryStream.Close();

            return bCompressedData;
        }

        /// <summary>
        /// The standard CRC-32 (IEEE 802.3, reflected polynomial 0xEDB88320, as zlib's crc32).
        /// </summary>
        public static int CRC32(byte[] buffer)
        {
            // Starting from all ones and complementing at the end makes an empty buffer return 0;
            // the cast to int turns any CRC above 0x7FFFFFFF negative.
            uint crc = 0xFFFFFFFF;
            foreach (byte b in buffer)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++)
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
            }
            return (int)~crc;
        }

        public static byte[] Uncompress(byte[] buffer)
        {
            byte[] bUncompressedData = null;

            using (MemoryStream outMemoryStream = new MemoryStream())
            {
                using (MemoryStream inMemoryStream = new MemoryStream(buffer))
                {
                    using (ZInputStream zZInputStream = new ZInputStream(inMemoryStream))
                    {
                        // Read gives one byte as an int, or -1 at the end of the data, which stops
                        // the loop.
                        int nextVal = zZInputStream.Read();

                        while (nextVal != -1)
                        {
                            outMemoryStream.WriteByte((byte)nextVal);
                            nextVal = zZInputStream.Read();
                        }
                    }
                    inMemoryStream.Close();
                }
                outMemoryStream.Flush();
                bUncompressedData = outMemoryStream.ToArray();
            }
            return bUncompressedData;
        }

    }
}
