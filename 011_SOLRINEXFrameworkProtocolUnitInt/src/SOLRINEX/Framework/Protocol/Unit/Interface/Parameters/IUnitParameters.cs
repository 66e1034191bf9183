/*
 * Catalog of parameters looked up by name or by integer address, with two parallel sets: all
 * parameters, and a separate write set served by the Write methods. Callers can check
 * IsParamSupported or IsWriteParamSupported first, since this contract does not fix what GetParam
 * or GetWriteParam return for an unknown key.
 */
using System.Collections.Generic;

namespace SOLRINEX.Framework.Protocol.Unit.Interface.Parameters
{
    public interface IUnitParameters
    {
        IEnumerable<IUnitParameter> ListParameters();
        bool IsParamSupported(string sParamName);
        bool IsParamSupported(int iParamAddress);
        IUnitParameter GetParam(string sParamName);
        IUnitParameter GetParam(int paramAddress);

        IEnumerable<IUnitParameter> ListWriteParameters();
        bool IsWriteParamSupported(string sParamName);
        bool IsWriteParamSupported(int iParamAddress);
        IUnitParameter GetWriteParam(string sParamName);
        IUnitParameter GetWriteParam(int paramAddress);
    }
}
