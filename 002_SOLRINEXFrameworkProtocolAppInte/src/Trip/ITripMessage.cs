/*
 * Common trip contract: a session message plus a 16-bit UnitSN and a GPS fix, extended by the trip
 * start and trip end records.
 */
using System;
using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.GPSs;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;

namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Trip
{
    public interface ITripMessage : IBaseUnitSessionMessage
    {
        UInt16 UnitSN { get; }
        IGPSInfo GPS { get; }
    }
}
