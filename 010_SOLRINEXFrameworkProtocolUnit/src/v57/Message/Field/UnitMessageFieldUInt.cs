/*
 * Unsigned 32-bit field whose bytes are reversed from the base order on write and read;
 * UnitIdField builds on it.
 */
using System;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Message.Field;

namespace SOLRINEX.Framework.Protocol.Unit.v57.Message.Field
{
    public class UnitMessageFieldUInt : MessageFieldUInt
    {
        /// <summary>
        /// Uses only fldInfo.Name; its Size is ignored, and a null fldInfo throws before the base
        /// constructor runs.
        /// </summary>
        public UnitMessageFieldUInt(IFieldInfo fldInfo, uint uiValue = 0) : this(fldInfo.Name, uiValue)
        {

        }

        public UnitMessageFieldUInt(string sName, uint uiValue = 0) : base(sName, uiValue)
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
            // Reverses the caller's array in place, so the array is left in the opposite order
            // after decoding.
            Array.Reverse(byarrValue);
            base.SetValue(byarrValue);
        }
    }
}
