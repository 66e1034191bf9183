/*
 * Read-only command message carrying a raw DriverKeyType byte and a 64-bit DallasID;
 * IU2HRFIDMessage builds on it.
 */
using SOLRINEX.Framework.Protocol.Base.Interface.Message;

namespace SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H
{
  public interface IU2HDriverKeyMessage : IU2HGenericCommandMessage
    {
      byte DriverKeyType  { get; }
      ulong DallasID  { get; }
    }
}
