/*
 * Unsigned 32-bit field that reverses the base byte order on output and on input, and UnitIdField,
 * a named instance of it that defaults to zero and is written through the same reversal.
 */
using System;
using SOLRINEX.Framework.Protocol.Base.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message.Field;
using System.Xml.Serialization;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Message.Field
{
    public class UnitMessageFieldUInt : MessageFieldUInt
    {
        public UnitMessageFieldUInt(string sName)
            : this(sName, 0)
        {
        }

        public UnitMessageFieldUInt(string sName, uint uiValue)
            : base(sName, uiValue)
        {
        }

        //Convert to BigEndian
        public override byte[] ToBuffer()
        {
            // All four bytes are mirrored; if the base yields 78 56 34 12 for 0x12345678, this
            // returns 12 34 56 78.
            byte[] buf = base.ToBuffer();
            Array.Reverse(buf);
            return buf;
        }

        //Convert to LitleEndian
        public override void SetValue(byte[] byarrValue)
        {
            // The reversal happens on the caller's array.
            Array.Reverse(byarrValue);
            base.SetValue(byarrValue);
        }
    }
}

namespace SOLRINEX.Framework.Protocol.Unit.v5.Message.Field
{
    public class UnitIdField : UnitMessageFieldUInt
    {
        public const string NAME = "UnitID";
        public const int SIZE = 4;

        public UnitIdField()
            : this(0x00000000)
        {
        }

        public UnitIdField(uint uiId)
            : base(NAME, uiId)
        {
        }
    }
}
