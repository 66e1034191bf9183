/*
 * Reverses the base class's int encoding in both directions, so ToBuffer and SetValue remain
 * inverses of each other.
 */
using System;
using SOLRINEX.Framework.Protocol.Base.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message.Field;
using System.Xml.Serialization;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Message.Field
{
    public class UnitMessageFieldInt : MessageFieldInt
    {
        public UnitMessageFieldInt(string sName)
            : this(sName, 0x00)
        {
        }

        public UnitMessageFieldInt(string sName, int iValue)
            : base(sName, iValue)
        {
        }

        //Convert to BigEndian
        public override byte[] ToBuffer()
        {
            byte[] byt = base.ToBuffer();
            Array.Reverse(byt);
            return byt;
        }

        //Convert to LitleEndian
        public override void SetValue(byte[] byarrValue)
        {
            // Reverses the caller's array in place before the base reads it, so that buffer is
            // left in the opposite order afterwards.
            Array.Reverse(byarrValue);
            base.SetValue(byarrValue);
        }
    }
}
