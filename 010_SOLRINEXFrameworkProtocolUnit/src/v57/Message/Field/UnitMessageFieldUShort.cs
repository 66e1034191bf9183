/*
 * Unsigned 16-bit field with the base class's byte order reversed in both ToBuffer and SetValue.
 */
using System;
using SOLRINEX.Framework.Protocol.Base.Message.Field;

namespace SOLRINEX.Framework.Protocol.Unit.v57.Message.Field
{
    public class UnitMessageFieldUShort : MessageFieldUShort
    {
        public UnitMessageFieldUShort(string sName) : this(sName, 0)
        {
        }

        public UnitMessageFieldUShort(string sName, ushort ushValue) : base(sName, ushValue)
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
            // Reverses the caller's array in place before decoding, so decoding the same array a
            // second time gives a different value.
            Array.Reverse(byarrValue);
            base.SetValue(byarrValue);
        }
    }
}
