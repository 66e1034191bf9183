/*
 * Driving event that carries ECM parameters as a get-only EcmParamsDictionary, together with a
 * settable UnsafeEventSource.
 */
using SOLRINEX.Framework.Protocol.Base.Protobuf;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto
{
    public interface IEcmInfoData : IDrivingEvent
    {
        EcmParamsDictionary EcmData { get; }
        UnsafeEventSource Source { get; set; }
    }
}
