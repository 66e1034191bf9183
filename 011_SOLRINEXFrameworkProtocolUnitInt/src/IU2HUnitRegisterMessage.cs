/*
 * Read-only registration message giving a MessageRegisterProtocol, a UnitSN string and the
 * software version as two ints; IU2HDiagUSWUpdateMessage uses ushort for its version parts.
 */
using SOLRINEX.Framework.Protocol.Base.Interface.Message;

namespace SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H
{
    public interface IU2HUnitRegisterMessage : IU2HMessage
    {
        MessageRegisterProtocol RegisterProtocol { get; }
        string UnitSN { get; }
        int SWVersionMajor { get;}
        int SWVersionMinor { get; }
    }
}
