/*
 * Trip start record: the shared trip fields plus MnvSN, a code, X, Y and Z peaks, and the
 * IMnvThreshold block that manoeuvre messages also use.
 */
using System;
using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Maneuver;

namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Trip
{
    public interface ITripStartMessage : ITripMessage
    {
        Byte MnvSN { get; }
        UInt16 Code { get; }
        Int16 MaxX { get; }
        Int16 MaxY { get; }
        Int16 MaxZ { get; }
        IMnvThreshold Threshold { get; }
    }
}
