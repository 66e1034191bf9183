/*
 * Root app-level message contract: a base message plus the time it was received.
 */
using System;

using SOLRINEX.Framework.Protocol.Base.Interface.Message;

namespace SOLRINEX.Framework.Protocol.App.Interface.Message
{
    public interface IAppMessage : IBaseMessage
    {
        DateTime MessageReceiveTime { get;}
    }
}
