/*
 * Session-start data for backing events. It adds TimeParked as a settable TimeSpan.
 */
using System;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto
{
    public interface IBackingStartData : ISessionEventStartData
    {
        TimeSpan TimeParked { get; set; }
    }
}
