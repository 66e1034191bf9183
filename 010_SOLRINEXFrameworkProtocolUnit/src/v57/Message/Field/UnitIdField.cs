namespace SOLRINEX.Framework.Protocol.Unit.v57.Message.Field
{
    /// <summary>
    /// Unit ID is received as 4 bytes, but only the low 3 bytes are kept.
    /// </summary>
    public class UnitIdField : UnitMessageFieldUInt
    {
        public const string NAME = "UnitID";

        public const int SIZE = 4;

        public UnitIdField() : this(0)
        {
        }

        public UnitIdField(uint uiId) : base(NAME, uiId)
        {
        }

        public override void SetValue(byte[] byarrValue)
        {
            base.SetValue(byarrValue);

            // don't want a 4 byte value
            // 0x00FF FFFF  is correct

            SetValue((uint)GetValue() & 0x00FFFFFF); // we need ony 3 bytes
        }
    }
}
