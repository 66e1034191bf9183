/*
 * Setter-only mirror of IU2HManeuverMessage, with the same ten members and types. It does not
 * inherit from it, so a class that is both filled and read must implement both interfaces.
 */
using SOLRINEX.Framework.Protocol.Base.Interface.Message;

namespace SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H
{
    public interface IU2HManeuverMessageModifier : IU2HMessage
    {
        ushort Code { set; }
        byte Strength { set; }
        ushort SSN { set; }
        byte MSN { set; }
        short MaxX { set; }
        short MaxY { set; }
        short MaxZ { set; }
        short StartSpeed { set; }
        short EndSpeed { set; }
        short Duration { set; }
    }
}
