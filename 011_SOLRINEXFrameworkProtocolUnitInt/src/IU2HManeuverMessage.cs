/*
 * Read-only maneuver record built on IU2HMessage rather than the command base, so it has no
 * CommandType. It declares its own SSN and MSN, a Code and a Strength, MaxX, MaxY and MaxZ, and
 * StartSpeed, EndSpeed and Duration.
 */
using SOLRINEX.Framework.Protocol.Base.Interface.Message;

namespace SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H
{
    public interface IU2HManeuverMessage : IU2HMessage
    {
        ushort Code { get; }
        byte Strength { get; }
        ushort SSN { get; }
        byte MSN { get; }
        short MaxX { get; }
        short MaxY { get; }
        short MaxZ { get; }
        /// <summary>
        /// The speeds and Duration are signed 16-bit values, so each stays within -32768 to 32767.
        /// </summary>
        short StartSpeed { get; }
        short EndSpeed { get; }
        short Duration { get; }
    }
}
