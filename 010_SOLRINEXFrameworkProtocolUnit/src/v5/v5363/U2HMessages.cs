/*
 * Empty subclass that reuses the 5359 message set for 5363.
 */
namespace SOLRINEX.Framework.Protocol.Unit.v5.v5363
{
  internal class U2HMessages : v5359.U2HMessages
  {
    internal U2HMessages() { }
  }
}
