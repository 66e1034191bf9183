/*
 * Signed 16-bit field with bytes reversed from the base order. For example, a value written by the
 * base as 34 12 goes on the wire as 12 34.
 */
using System;
using SOLRINEX.Framework.Protocol.Base.Message.Field;

namespace SOLRINEX.Framework.Protocol.Unit.v57.Message.Field
{
    public class UnitMessageFieldShort : MessageFieldShort
    {
        public UnitMessageFieldShort(string sName) : this(sName, 0)
        {
        }

        public UnitMessageFieldShort(string sName, short shValue) : base(sName, shValue)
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
            // Reverses the caller's array in place before decoding, so the same array cannot be
            // passed in twice with the same result.
            Array.Reverse(byarrValue);
            base.SetValue(byarrValue);
        }
    }
}
