/*
 * Adds 65536 to the full offset of each Entities type.
 */
using SOLRINEX.Framework.Protocol.Central.Message;

namespace SOLRINEX.Framework.Protocol.Central.Messages.Entities
{
    [Offset(65536)]
    class MsgOffset
    {
    }
}
