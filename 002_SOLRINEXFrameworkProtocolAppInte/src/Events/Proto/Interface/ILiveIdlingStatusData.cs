namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto.Interface
{
    /// <summary>
    /// Payload of a live idling status report.
    /// </summary>
    public interface ILiveIdlingStatusData : ILiveIdlingDataBase
    {
    }
}
