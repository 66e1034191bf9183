namespace SOLRINEX.Framework.Utils
{
    /// <summary>
    /// Calculations the CRC8 value of a given sequence of values
    /// </summary>
    public class CRC8
    {
// ReSharper disable InconsistentNaming
        private static readonly byte[] dscrc_table;
// ReSharper restore InconsistentNaming

        static CRC8()
        {
            // The table holds the CRC of every single byte value, so Compute needs one lookup per
            // byte instead of eight shift steps.
            dscrc_table = new byte[256];
            for (int i = 0; i < 256; i++)
            {
                int value = i;
                int crc = 0;
                for (int bit = 0; bit < 8; bit++)
                {
                    // Bit-reflected loop that processes the least significant bit first; 0x18 with
                    // the shifted-in 0x80 gives the polynomial used for the whole table.
                    if (((value ^ crc) & 1) == 1)
                    {
                        crc = ((crc ^ 0x18) >> 1) | 0x80;
                    }
                    else
                    {
                        crc >>= 1;
                    }
                    value >>= 1;
                }
                // Every entry fits in a byte because crc is only ever shifted right or ORed with
                // 0x80.
                dscrc_table[i] = (byte)crc;
            }
        }

        /// <summary>
        /// Only static members are used, so no instance is ever created.
        /// </summary>
        private CRC8()
        { }

        /// <summary>
        /// Computes the CRC of a given sequence of bytes
        /// </summary>
        public static uint Compute(uint dataToCRC, uint seed)
        {
            // Only the low byte of seed and dataToCRC is used; higher bits are ignored.
            return (uint)(dscrc_table[(((int) seed ^ (int) dataToCRC) & 0xff)] & 0xff);
        }

        /// <summary>
        /// Computes the CRC of a given sequence of bytes
        /// </summary>
        public static uint Compute(uint dataToCRC)
        {
            return (uint)(dscrc_table[((int) dataToCRC & 0xff)] & 0xff);
        }

        /// <summary>
        /// Computes the CRC of a given sequence of bytes
        /// </summary>
        public static uint Compute(byte[] dataToCrc)
        {
            return Compute(dataToCrc, 0, dataToCrc.Length);
        }

        /// <summary>
        /// Computes the CRC of a given sequence of bytes
        /// </summary>
        public static uint Compute(byte[] dataToCrc, int off, int len)
        {
            return Compute(dataToCrc, off, len, 0);
        }

        /// <summary>
        /// The seed lets a CRC continue across several buffers: pass the result of one call as the
        /// seed of the next.
        /// </summary>
        public static uint Compute(byte[] dataToCrc, int off, int len, uint seed)
        {
            uint crc = seed;

            // With len 0 the result is just the low byte of seed.
            for (int i = 0; i < len; i++)
            {
                // off plus len must stay inside the array or the indexer throws.
                crc = dscrc_table[(crc ^ dataToCrc[i + off]) & 0xff];
            }

            return crc & 0xff;
        }

        public static uint Compute(byte[] dataToCrc, uint seed)
        {
            return Compute(dataToCrc, 0, dataToCrc.Length, seed);
        }
    }
}
