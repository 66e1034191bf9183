/*
 * Stores a signed byte in the unsigned byte field by reinterpreting its bits. For example, -5
 * becomes 251 and is written "FB", and GetValue casts 251 back to -5.
 */
namespace SOLRINEX.Framework.Protocol.Unit.v4.Message.Field
{
    public class UnitMessageFieldSByte : UnitMessageFieldByte
    {
        #region Constructor

        public UnitMessageFieldSByte(string sName) : this(sName, 0)
        {

        }

        public UnitMessageFieldSByte(string sName, sbyte sbyValue)
            : base(sName, (byte)sbyValue)
        {
        }

        #endregion


        public override object GetValue()
        {
            return (sbyte)(byte)base.GetValue();
        }


        public void SetValue(sbyte byValue)
        {
            base.SetValue((byte)byValue);
        }
    }
}
