/*
 * Lane-departure event data. It adds a LaneDirection and a byte speed in km/h, both read-only.
 */
using SOLRINEX.Framework.Protocol.Central.Interface.Messages.Entities.Enums;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto
{
    public interface ILaneDepartureData : IMobilEyeEventData
    {
        LaneDirection Direction { get;}

        byte MESpeedKmh { get; }
    }
}
