using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.v5.Messages.H2U;
using SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v5.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5783
{
    /// <summary>
    /// Holds a collection of the <code>U2HMessage</code>
    /// Created this class to encapsulate work done during code startup (mainly resetting messages' binary data to track)
    /// </summary>
    class U2HMessages : v5781.U2HMessages
    {
        // The catalogue singleton; a member wins over the namespace v5.Messages in name lookup.
        private static readonly v5.Messages.U2HMessages Messages = v5.Messages.U2HMessages.Messages;

        //CTOR
        internal U2HMessages() : base() { }//CTOR
    }//class U2HMessages
}//namespace SOLRINEX.Framework.Protocol.Unit.v5.v5783
