using System;

namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto.Interface
{
    /// <summary>
    /// Payload of the start of a backing (reverse driving) event.
    /// </summary>
    public interface IBackingStartData : IUnitSessionData
    {
        TimeSpan TimeParked { get; }
    }
}
