/*
 * Adds 805306368 to the full offset of every type in Messages and nested namespaces.
 */
using SOLRINEX.Framework.Protocol.Central.Message;

namespace SOLRINEX.Framework.Protocol.Central.Messages
{
    [Offset(805306368)]
    class MsgOffset
    {
    }
}
