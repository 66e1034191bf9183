using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.v5.Messages.H2U;
using SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v5.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5781
{
    /// <summary>
    /// Holds a collection of the <code>U2HMessage</code>
    /// Created this class to encapsulate work done during code startup (mainly resetting messages' binary data to track)
    /// </summary>
    class U2HMessages : SOLRINEX.Framework.Protocol.Unit.v5.v5780.U2HMessages
    {
        //CTOR
        internal U2HMessages() : base() 
        {
            AddCommand(Messages.U2HMessages.Messages.TripHealth);
        }//CTOR
    }//class U2HMessages
}//namespace SOLRINEX.Framework.Protocol.Unit.v5.v5781
