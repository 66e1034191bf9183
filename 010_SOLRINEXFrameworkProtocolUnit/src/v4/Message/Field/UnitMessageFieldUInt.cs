/*
 * Stores an unsigned 32-bit value in the signed integer field by reinterpreting its bits. For
 * example, 3000000000 is held as the int -1294967296, written "B2D05E00", and GetValue casts it
 * back to 3000000000.
 */
namespace SOLRINEX.Framework.Protocol.Unit.v4.Message.Field
{
    public class UnitMessageFieldUInt : UnitMessageFieldInt
    {
        #region Constructor

        public UnitMessageFieldUInt(string sName) : this(sName, 0)
        {

        }

        public UnitMessageFieldUInt(string sName, uint uiValue)
            : base(sName, (int)uiValue)
        {
        }

        #endregion


        public override object GetValue()
        {
            return (uint)(int)base.GetValue();
        }


        public void SetValue(uint iValue)
        {
            base.SetValue((int)iValue);
        }
    }
}
