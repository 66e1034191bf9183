/*
 * Wraps the base long, sbyte, string, ulong and ushort fields for the v5 protocol. The multi-byte
 * types flip the base class's byte order on the way out in ToBuffer and flip incoming bytes back
 * in SetValue, so a value written and read through the same class comes back unchanged. The sbyte
 * and string wrappers only pass their arguments to the base.
 */
using System;
using SOLRINEX.Framework.Protocol.Base.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using System.Xml.Serialization;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Message.Field
{
    public class UnitMessageFieldLong : MessageFieldLong
    {
        public UnitMessageFieldLong(string sName)
            : this(sName, 0x00)
        {
        }

        public UnitMessageFieldLong(string sName, long lValue)
            : base(sName, lValue)
        {
        }

        //Convert to BigEndian
        public override byte[] ToBuffer()
        {
            // All eight bytes are mirrored: the base's first byte becomes the last.
            byte[] buf = base.ToBuffer();
            Array.Reverse(buf);
            return buf;
        }

        //Convert to LitleEndian
        public override void SetValue(byte[] byarrValue)
        {
            // The passed array itself is reversed, not a copy, so a caller that keeps the buffer
            // sees it reordered.
            Array.Reverse(byarrValue);
            base.SetValue(byarrValue);
        }
    }
}

namespace SOLRINEX.Framework.Protocol.Unit.v5.Message.Field
{
    /// <summary>
    /// One byte needs no reordering, so neither ToBuffer nor SetValue is overridden.
    /// </summary>
    public class UnitMessageFieldSByte : MessageFieldSByte
    {
        public UnitMessageFieldSByte(string sName)
            : this(sName, (sbyte) 0x00)
        {
        }

        public UnitMessageFieldSByte(string sName, sbyte sbyValue)
            : base(sName, sbyValue)
        {
        }
    }
}

namespace SOLRINEX.Framework.Protocol.Unit.v5.Message.Field
{
    public class UnitMessageFieldString : MessageFieldString
    {
        /// <summary>
        /// Takes a size and a maximum size; the two-short overload beside it takes a maximum size
        /// and an initial value instead.
        /// </summary>
        public UnitMessageFieldString(string sName, short shSize, short shMaxSize)
            : base(sName, shSize, shMaxSize)
        {
        }

        public UnitMessageFieldString(string sName, short shMaxSize, string sValue)
            : base(sName, shMaxSize, sValue) 
        {
        }

        /// <summary>
        /// A fixed slot of the field info's size; the value is zero-padded or cut to it.
        /// </summary>
        public UnitMessageFieldString(IFieldInfo fieldInfo, string sValue)
            : base(fieldInfo, sValue)
        {
        }
    }
}

namespace SOLRINEX.Framework.Protocol.Unit.v5.Message.Field
{
    public class UnitMessageFieldULong : MessageFieldULong
    {
        public UnitMessageFieldULong(string sName)
            : this(sName, 0x00)
        {
        }

        public UnitMessageFieldULong(string sName, ulong ulValue)
            : base(sName, ulValue)
        {
        }

        //Convert to BigEndian
        public override byte[] ToBuffer()
        {
            byte[] buf = base.ToBuffer();
            Array.Reverse(buf);
            return buf;
        }

        //Convert to LitleEndian
        public override void SetValue(byte[] byarrValue)
        {
            // Same in-place reversal as the other wrappers: the caller's eight-byte buffer is
            // reordered.
            Array.Reverse(byarrValue);
            base.SetValue(byarrValue);
        }
    }
}

namespace SOLRINEX.Framework.Protocol.Unit.v5.Message.Field
{
    public class UnitMessageFieldUShort : MessageFieldUShort
    {
        public UnitMessageFieldUShort(string sName)
            : this(sName, 0x00)
        {
        }

        public UnitMessageFieldUShort(string sName, ushort ushValue)
            : base(sName, ushValue)
        {
        }

        //Convert to BigEndian
        public override byte[] ToBuffer()
        {
            // If the base writes 0x1234 as 34 12, this returns 12 34.
            byte[] byt = base.ToBuffer();
            Array.Reverse(byt);
            return byt;
        }

        //Convert to LitleEndian
        public override void SetValue(byte[] byarrValue)
        {
            // Reorders the caller's two bytes in place.
            Array.Reverse(byarrValue);
            base.SetValue(byarrValue);
        }
    }
}
