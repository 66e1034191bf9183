using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;
using SOLRINEX.Framework.Protocol.Unit.Messages;
using SOLRINEX.Framework.Protocol.Unit.v4.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v4.v4472
{
    /// <summary>
    /// Holds every v4 parameter; the read address range passes straight through.
    /// </summary>
    public class UnitParameters : BaseUnitParameters
    {
        internal UnitParameters(int iReadAddrStart, int iReadAddrEnd)
            : base(iReadAddrStart, iReadAddrEnd)
        {
            // The v4 parameters are the fields of the v4 UnitParameterFactory.
            foreach (var field in typeof(UnitParameterFactory).GetFields())
            {
                if (field.FieldType == typeof(IUnitParameter))
                    AddParameter((IUnitParameter)field.GetValue(UnitParameterFactory.Factory));
            }
        }
    }
}
