/*
 * Adds five read-only shorts to IU2HMessage: X, Y, Z, speed and temperature data.
 */
namespace SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H
{
    public interface IU2HGraphDataMessage : IU2HMessage
    {
        short XData { get; }

        short YData { get; }

        short ZData { get; }

        short SpeedData { get; }

        short TempData { get; }
    }
}
