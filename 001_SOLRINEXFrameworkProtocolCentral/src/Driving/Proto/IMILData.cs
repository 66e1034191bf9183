/*
 * Driving event that adds a settable Id, Name and Description.
 */
namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto
{
    public interface IMILData : IDrivingEvent
    {
        int Id { get; set; }
        string Name { get; set; }
        string Description { get; set; }
    }
}
