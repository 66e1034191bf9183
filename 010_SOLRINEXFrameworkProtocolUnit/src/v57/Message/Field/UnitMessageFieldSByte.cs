/*
 * Named signed single-byte field that defaults to zero; like the byte wrapper, it needs no order
 * swap.
 */
using SOLRINEX.Framework.Protocol.Base.Message.Field;

namespace SOLRINEX.Framework.Protocol.Unit.v57.Message.Field
{
    public class UnitMessageFieldSByte : MessageFieldSByte
    {
        public UnitMessageFieldSByte(string sName) : this(sName, 0)
        {
        }

        public UnitMessageFieldSByte(string sName, sbyte sbyValue) : base(sName, sbyValue)
        {
        }
    }
}
