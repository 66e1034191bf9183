using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Message.Field;

namespace SOLRINEX.Framework.Protocol.Unit.Message.Field
{
    /// <summary>
    /// Raw bytes of a unit message, kept in wire order. Built from a field info with no value, it
    /// takes the size the info gives.
    /// </summary>
    public class UnitMessageFieldBuffer : MessageFieldBuffer
    {
        public UnitMessageFieldBuffer(string sName, int iSize)
            : base(sName, iSize)
        {
        }

        public UnitMessageFieldBuffer(string sName, byte[] byarrValue)
            : base(sName, byarrValue)
        {
        }

        public UnitMessageFieldBuffer(IFieldInfo fieldInfo, byte[] byarrValue)
            : base(fieldInfo.Name, byarrValue, byarrValue == null ? fieldInfo.Size : 0)
        {
        }

        public UnitMessageFieldBuffer(IFieldInfo fieldInfo, int iSize)
            : base(fieldInfo.Name, iSize)
        {
        }
    }
}
