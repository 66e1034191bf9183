/*
 * Stores an unsigned 64-bit value in the signed long field by reinterpreting its bits. For
 * example, ulong.MaxValue is held as -1, written as sixteen F characters, and GetValue casts it
 * back to ulong.MaxValue.
 */
namespace SOLRINEX.Framework.Protocol.Unit.v4.Message.Field
{
    public class UnitMessageFieldULong : UnitMessageFieldLong
    {
        #region Constructor

        public UnitMessageFieldULong(string sName) : this(sName, 0)
        {

        }

        public UnitMessageFieldULong(string sName, ulong ulValue)
            : base(sName, (long)ulValue)
        {
        }

        #endregion


        public override object GetValue()
        {
            return (ulong)(long)base.GetValue();
        }


        public void SetValue(ulong ulValue)
        {
            base.SetValue((long)ulValue);
        }
    }
}
