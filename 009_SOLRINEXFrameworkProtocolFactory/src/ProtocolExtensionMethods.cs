/*
 * Provides a 32-bit byte-order swap, e.g. 0x11223344 becomes 0x44332211.
 */
using System;
using System.Diagnostics.Contracts;

namespace SOLRINEX.Framework.Protocol.Factory
{
    public static class ProtocolExtensionMethods
    {
        [Pure]
        public static uint ReverseEndianness(this UInt32 value)
        {
            return ((value << 24) |
                    ((value & 0xff00) << 8) |
                    ((value & 0xff0000) >> 8) |
                    ((value & 0xff000000) >> 24));
        }
    }
}
