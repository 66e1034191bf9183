using SOLRINEX.Framework.Protocol.App.Interface.Message;
using SOLRINEX.Framework.Utils;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;

namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.GPSs
{
    /// <summary>
    /// Position report within a trip session, with the validity computed for the sample.
    /// </summary>
    public interface IGPSMessage : IBaseUnitSessionMessage
    {
       /// <summary>
       /// GPS Status After Validation 
       /// </summary>
        GPSStatus Validity { get;}
        
        /// <summary>
        /// Current GPS
        /// </summary>
        IGPSInfo GPS { get; }
    }
}
