/*
 * Named string field that hands its size, maximum size and value straight to the base string
 * field, with no byte handling of its own.
 */
using SOLRINEX.Framework.Protocol.Base.Message.Field;

namespace SOLRINEX.Framework.Protocol.Unit.v57.Message.Field
{
    public class UnitMessageFieldString : MessageFieldString
    {
        public UnitMessageFieldString(string sName, short shSize, short shMaxSize) : base(sName, shSize, shMaxSize)
        {
        }

        public UnitMessageFieldString(string sName, short shMaxSize, string sValue) : base(sName, shMaxSize, sValue, false)
        {

        }
    }
}
