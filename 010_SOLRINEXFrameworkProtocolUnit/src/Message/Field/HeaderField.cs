using SOLRINEX.Framework.Protocol.Base.Message.Field;

namespace SOLRINEX.Framework.Protocol.Unit.Message.Field
{
    /// <summary>
    /// The 3-character ASCII prefix that opens every unit message ("#DS").
    /// </summary>
    public class HeaderField : MessageFieldString
    {
        public const string NAME = "Header";
        public const short SIZE = 3;

        public HeaderField()
            : base(NAME, SIZE, SIZE)
        {
        }

        public HeaderField(string sHeader)
            : base(NAME, SIZE, sHeader)
        {
        }
    }
}
