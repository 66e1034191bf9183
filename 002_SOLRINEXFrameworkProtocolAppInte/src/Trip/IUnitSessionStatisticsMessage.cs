/*
 * Per-session statistics: average, maximum and VarSpeed as Int16, an Int32 AccSampleRate, and
 * Int16 positive and negative X and Y averages, with no Z axis.
 */
using System;

namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Trip
{
    public interface IUnitSessionStatisticsMessage : IBaseUnitSessionMessage
    {
        Int16 AvgSpeed { get;}
        Int16 MaxSpeed { get;}
        Int16 VarSpeed { get;}
        Int32 AccSampleRate { get;}
        Int16 AccAvgPosX { get;}
        Int16 AccAvgPosY { get;}
        Int16 AccAvgNegX { get;}
        Int16 AccAvgNegY { get;}
    }
}
