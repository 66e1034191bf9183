/*
 * Signed 64-bit field that reverses the base class's byte order on the way out and on the way in.
 */
using System;
using SOLRINEX.Framework.Protocol.Base.Message.Field;

namespace SOLRINEX.Framework.Protocol.Unit.v57.Message.Field
{
    public class UnitMessageFieldLong : MessageFieldLong
    {
        public UnitMessageFieldLong(string sName) : this(sName, 0L)
        {
        }

        public UnitMessageFieldLong(string sName, long lValue) : base(sName, lValue)
        {
        }

        public override byte[] ToBuffer()
        {
            byte[] byarrBuffer = base.ToBuffer();
            Array.Reverse(byarrBuffer);

            return byarrBuffer;
        }

        public override void SetValue(byte[] byarrValue)
        {
            // The caller's buffer is reversed in place, so after this call it holds the opposite
            // byte order.
            Array.Reverse(byarrValue);
            base.SetValue(byarrValue);
        }
    }
}
