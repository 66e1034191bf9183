/*
 * Driving message that adds an IEcmInfoData payload, holding ECM parameters, beside the inherited
 * Data.
 */
using SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving
{
    public interface IEcmInfoMessage : IDrivingMessage
    {
        IEcmInfoData EcmInfoData { get; }
    }
}
