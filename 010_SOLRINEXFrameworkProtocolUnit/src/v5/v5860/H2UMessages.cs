using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5860
{
    /// <summary>
    /// Holds a collection of the <code>H2UMessage</code>
    /// Created this class to encapsulate work done during code startup (mainly resetting messages' binary data to track)
    /// </summary>
    class H2UMessages : v5855.H2UMessages
    {
        //CTOR
        internal H2UMessages(IUnitParameters unitParameters)
            : base(unitParameters)
        {

        }//CTOR

    }//class H2UMessages
}//namespace SOLRINEX.Framework.Protocol.Unit.v5.v5860
