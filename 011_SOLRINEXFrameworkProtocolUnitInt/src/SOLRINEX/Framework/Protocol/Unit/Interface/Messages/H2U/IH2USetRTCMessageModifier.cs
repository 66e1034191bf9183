using System;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message;

namespace SOLRINEX.Framework.Protocol.Unit.Interface.Messages.H2U
{
    /// <summary>
    /// Write side of H2USetRTCMessage (v5.7).
    /// </summary>
    public interface IH2USetRTCMessageModifier : IBaseUnitMessage
    {
        DateTime TimeStamp { set; }
    }
}
