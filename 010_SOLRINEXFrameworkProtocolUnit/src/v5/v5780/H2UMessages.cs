using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5780
{
    /// <summary>
    /// Holds a collection of the <code>H2UMessage</code>
    /// Created this class to encapsulate work done during code startup (mainly resetting messages' binary data to track)
    /// </summary>
    class H2UMessages : SOLRINEX.Framework.Protocol.Unit.v5.v5755.H2UMessages
    {
        //CTOR
        internal H2UMessages(IUnitParameters unitParameters) : base(unitParameters) { }//CTOR

    }//class H2UMessages
}//namespace SOLRINEX.Framework.Protocol.Unit.v5.v5780
