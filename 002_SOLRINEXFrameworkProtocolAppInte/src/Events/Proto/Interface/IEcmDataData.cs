using SOLRINEX.Framework.Protocol.Base.Protobuf;

namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto.Interface
{
    /// <summary>
    /// Payload of engine (ECM) parameters, keyed by parameter id.
    /// </summary>
    public interface IEcmDataData : IUnitSessionData
    {
        EcmParamsDictionary EcmData { get; }
    }
}
