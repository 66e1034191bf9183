/*
 * Unsigned 64-bit field that reverses the base class's byte order when writing and when reading.
 */
using System;
using SOLRINEX.Framework.Protocol.Base.Message.Field;

namespace SOLRINEX.Framework.Protocol.Unit.v57.Message.Field
{
    public class UnitMessageFieldULong : MessageFieldULong
    {
        public UnitMessageFieldULong(string sName) : this(sName, 0UL)
        {
        }

        public UnitMessageFieldULong(string sName, ulong ulValue) : base(sName, ulValue)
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
            // Reverses the incoming buffer in place, so the caller sees its array reversed after
            // this call.
            Array.Reverse(byarrValue);
            base.SetValue(byarrValue);
        }
    }
}
