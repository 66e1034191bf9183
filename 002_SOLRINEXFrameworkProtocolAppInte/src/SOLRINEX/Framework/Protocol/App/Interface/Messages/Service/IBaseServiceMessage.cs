/*
 * App message that names its service; unlike the unit fields, the name is settable.
 */
using System;
using SOLRINEX.Framework.Protocol.App.Interface.Message;

namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Service
{
    public interface IBaseServiceMessage : IAppMessage
    {
        String ServiceName { get; set; }
    }
}
