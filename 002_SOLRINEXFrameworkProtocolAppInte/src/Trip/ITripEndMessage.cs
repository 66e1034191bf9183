/*
 * Trip end record: the shared trip fields plus MnvSN, a code, X, Y and Z peaks, and 16-bit session
 * timeout, distance and duration.
 */
using System;

namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Trip
{
    public interface ITripEndMessage : ITripMessage
    {
        Byte MnvSN { get; }
        UInt16 Code { get; }
        Int16 MaxX { get; }
        Int16 MaxY { get; }
        Int16 MaxZ { get; }
        UInt16 SessionTimeout { get; }
        UInt16 Distance { get; }
        UInt16 Duration { get; }
    }
}
