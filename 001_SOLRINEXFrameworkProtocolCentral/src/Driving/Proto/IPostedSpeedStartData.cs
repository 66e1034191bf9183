/*
 * Start of a posted-speed violation, with a highway flag and the limit in km/h only.
 */
namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto
{
    public interface IPostedSpeedStartData : IUnsafeEventData
    {
        bool IsHighway { get; set; }

        double SpeedLimitKmh { get; set; }
    }
}
