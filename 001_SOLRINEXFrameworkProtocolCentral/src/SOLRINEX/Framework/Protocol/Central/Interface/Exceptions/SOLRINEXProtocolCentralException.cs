/*
 * Exception for the central protocol layer, built from a message passed unchanged to its base
 * protocol exception.
 */
namespace SOLRINEX.Framework.Protocol.Central.Interface.Exceptions
{
    public class SOLRINEXProtocolCentralException : Framework.Protocol.Base.Interface.Exceptions.SOLRINEXProtocolException
    {
        public SOLRINEXProtocolCentralException(string sMsg) : base(sMsg) { }
    }
}
