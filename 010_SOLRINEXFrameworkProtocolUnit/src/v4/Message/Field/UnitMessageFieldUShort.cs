/*
 * Stores an unsigned 16-bit value in the signed short field by reinterpreting its bits. For
 * example, 65535 is held as -1, written "FFFF", and GetValue casts it back to 65535.
 */
namespace SOLRINEX.Framework.Protocol.Unit.v4.Message.Field
{
    public class UnitMessageFieldUShort : UnitMessageFieldShort
    {
        #region Constructor

        public UnitMessageFieldUShort(string sName) : this(sName, 0)
        {

        }

        public UnitMessageFieldUShort(string sName, ushort ushValue)
            : base(sName, (short)ushValue)
        {
        }

        #endregion


        public override object GetValue()
        {
            return (ushort)(short)base.GetValue();
        }


        public void SetValue(ushort ushValue)
        {
            base.SetValue((short)ushValue);
        }
    }
}
