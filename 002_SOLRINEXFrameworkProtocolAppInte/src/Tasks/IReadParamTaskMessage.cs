/*
 * Parameter-read task identified by a single settable parameter name string.
 */
using System;
using SOLRINEX.Framework.Protocol.App.Interface.Message;

namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Tasks
{
    public interface IReadParamTaskMessage : IBaseTaskMessage
    {
        String ParamName { get; set; }
    }
}
