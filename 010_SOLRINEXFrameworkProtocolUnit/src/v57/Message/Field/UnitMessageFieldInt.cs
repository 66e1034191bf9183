/*
 * Signed 32-bit field whose wire bytes are the reverse of the base class's order, both when
 * writing and when reading.
 */
using System;
using SOLRINEX.Framework.Protocol.Base.Message.Field;

namespace SOLRINEX.Framework.Protocol.Unit.v57.Message.Field
{
    public class UnitMessageFieldInt : MessageFieldInt
    {
        public UnitMessageFieldInt(string sName) : this(sName, 0)
        {
        }

        public UnitMessageFieldInt(string sName, int iValue) : base(sName, iValue)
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
            // Reverses the caller's array in place, so that array is left reversed afterwards and
            // must not be decoded twice.
            Array.Reverse(byarrValue);
            base.SetValue(byarrValue);
        }
    }
}
