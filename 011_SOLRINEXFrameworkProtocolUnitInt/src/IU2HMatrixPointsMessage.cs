/*
 * Read-only message with a CalibSSN, an Alert byte and nine signed 16-bit entries named A11
 * through A33 in three groups of three.
 */
using SOLRINEX.Framework.Protocol.Base.Interface.Message;

namespace SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H
{
    public interface IU2HMatrixPointsMessage : IU2HMessage
    {
        ushort CalibSSN { get; }
        byte Alert { get; }
        short A11 { get; }
        short A12 { get; }
        short A13 { get; }
        short A21 { get; }
        short A22 { get; }
        short A23 { get; }
        short A31 { get; }
        short A32 { get; }
        short A33 { get; }
    }
}
