/*
 * Read-only batch of acceleration data for one SSN: an AccSampleNum, a ReferenceTimeStamp with an
 * integer AccT2reference, and six int arrays. These are AccX1 to AccX3 plus OrgAccX, OrgAccY and
 * OrgAccZ. Nothing in the contract makes the arrays share a length or match AccSampleNum.
 */
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using System;

namespace SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H
{
    public interface IU2HU2HAccMessage : IU2HMessage
    {
        ushort SSN { get; }
        int AccSampleNum { get; }
        DateTime ReferenceTimeStamp { get; }
        int AccT2reference { get; }

        int[] AccX1 { get; }
        int[] AccX2 { get; }
        int[] AccX3 { get; }
        int[] OrgAccZ { get; }
        int[] OrgAccY { get; }
        int[] OrgAccX { get; }
    }
}
