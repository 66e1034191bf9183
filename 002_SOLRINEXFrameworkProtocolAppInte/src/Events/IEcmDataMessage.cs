using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto;

namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events
{
    /// <summary>
    /// Unit session message that carries ECM data.
    /// </summary>
    public interface IEcmDataMessage : IUnitSessionMessage
    {
        EcmDataData Data { get; }
    }
}
