/*
 * Completed posted-speed data that adds a settable highway flag and a read-only MaxTime.
 */
using System;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto
{
    public interface IPostedSpeedData : ISpeedingData
    {
        bool IsHighway { get; set; }

        DateTime MaxTime { get; }
    }
}
