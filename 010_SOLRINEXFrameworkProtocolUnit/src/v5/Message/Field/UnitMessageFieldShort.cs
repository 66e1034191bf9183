/*
 * Two-byte signed field that flips the base byte order in both directions, and LengthField, which
 * fixes its name to DataLength and starts at zero.
 */
using System;
using SOLRINEX.Framework.Protocol.Base.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Interface;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message.Field;
using System.Xml.Serialization;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Message.Field
{
    public class UnitMessageFieldShort : MessageFieldShort
    {
        public UnitMessageFieldShort(string sName)
            : this(sName, 0x00)
        {
        }

        public UnitMessageFieldShort(string sName, short shValue)
            : base(sName, shValue)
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
            // The caller's array is reversed in place before the base parses it.
            Array.Reverse(byarrValue);
            base.SetValue(byarrValue);
        }
    }
}

namespace SOLRINEX.Framework.Protocol.Unit.v5.Message.Field
{
    public class LengthField : UnitMessageFieldShort
    {
        /// <summary>
        /// The field is registered under DataLength, not the class name, so lookups by name must
        /// use this constant.
        /// </summary>
        public const string NAME = "DataLength";

        public LengthField()
            : this(0x00)
        {
        }

        public LengthField(short length)
            : base(NAME, length)
        {
        }
    }
}
