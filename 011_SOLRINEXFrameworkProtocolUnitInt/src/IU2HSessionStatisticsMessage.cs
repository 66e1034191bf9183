/*
 * Read-only statistics for one SSN: positive and negative X and Y averages, and AvgSpeed, VarSpeed
 * and MaxSpeed, all as 16-bit values. SampleRate and AccSampleRate are full ints.
 */
using SOLRINEX.Framework.Protocol.Base.Interface.Message;

namespace SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H
{
    public interface IU2HSessionStatisticsMessage : IU2HMessage
    {
        ushort SSN { get; }
        short XAvgPos { get; }
        short XAvgNeg { get; }
        short YAvgPos { get; }
        short YAvgNeg { get; }
        int SampleRate { get; }
        int AccSampleRate { get; }
        short AvgSpeed { get; }
        short VarSpeed { get; }
        short MaxSpeed { get; }
    }
}
