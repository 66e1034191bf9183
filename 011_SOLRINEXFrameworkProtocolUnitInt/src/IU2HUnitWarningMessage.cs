/*
 * Read-only warning with an SSN, an integer ErrorCode and a UnitTime.
 */
using System;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;

namespace SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H
{
    public interface IU2HUnitWarningMessage : IU2HMessage
    {
        ushort SSN { get; }
        int ErrorCode { get; }
        DateTime UnitTime { get; }
    }
}
