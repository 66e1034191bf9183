using System;

namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Proto
{
    /// <summary>
    /// The two times every application payload carries: when the event happened and when the
    /// server received it.
    /// </summary>
    public interface IAppData
    {
        DateTime MessageTime { get; }

        DateTime MessageReceiveTime { get; }
    }
}
