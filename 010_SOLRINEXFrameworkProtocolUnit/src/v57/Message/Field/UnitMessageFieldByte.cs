/*
 * Named single-byte field that defaults to zero; one byte has no order to swap, so nothing is
 * overridden.
 */
using SOLRINEX.Framework.Protocol.Base.Message.Field;

namespace SOLRINEX.Framework.Protocol.Unit.v57.Message.Field
{
    public class UnitMessageFieldByte : MessageFieldByte
    {
        public UnitMessageFieldByte(string sName) : this(sName, 0)
        {
        }

        public UnitMessageFieldByte(string sName, byte byValue) : base(sName, byValue)
        {
        }
    }
}
