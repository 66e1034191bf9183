/*
 * Reuses the v5935 U2H message set as is. The constructor registers no extra commands and no
 * factory method is overridden, so every lookup behaves as in v5935.
 */
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Base.Message;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Messages;
using SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H;
using U2HMessages = SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2HMessages;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5936
{
    internal class U2HMessages:v5935.U2HMessages
    {
        #region Constructors

        internal U2HMessages()
        {
        } 
        
        #endregion Constructors
    }
}
