namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto
{
    /// <summary>
    /// Data for the IUForwardCollisionEventMessage collision event.
    /// </summary>
    public interface IUForwardCollisionData : IMobilEyeEventData
    {
        /// <summary>
        /// Speed reported with the MobilEye event, in km/h; a byte holds 0 to 255.
        /// </summary>
        byte MESpeedKmh { get; }
    }
}
