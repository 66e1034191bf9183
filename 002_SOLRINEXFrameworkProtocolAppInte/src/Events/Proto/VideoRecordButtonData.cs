/*
 * Serializable video record button event that adds a correlation id, a driver key type and driver
 * key text to UnitSessionData. Location is not declared in this class, so it is inherited from the
 * base class, and StartLocation is a second name for it.
 */
using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto.Interface;
using SOLRINEX.Framework.Protocol.Base.Protobuf;

namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto
{
    [ProtoContract(54)]
    public class VideoRecordButtonData : UnitSessionData, IVideoRecordData
    {
        [ProtoMember(1)]
        public string CorrelationId { get; set; }
        [ProtoMember(2)]
        public DriverKeyType DriverKeyType { get; set; }
        [ProtoMember(3)]
        public string DriverKey { get; set; }


        public VideoRecordButtonData()
        {
        }

        /// <summary>
        /// Writing StartLocation stores the value in the inherited Location, so the copy holds the
        /// same Location reference as the source.
        /// </summary>
        public VideoRecordButtonData(IVideoRecordData data) : base(data)
        {
            DriverKey = data.DriverKey;
            CorrelationId = data.CorrelationId;
            DriverKeyType = data.DriverKeyType;
            StartLocation = data.Location;
        }

        /// <summary>
        /// Has no storage of its own; every read and write goes straight to Location.
        /// </summary>
        public LocationInfo StartLocation
        {
            get { return Location; }
            set { Location = value; }
        }

        public override string ToString()
        {
            return $"{base.ToString()}, CorrelationId: {CorrelationId}, DriverKeyType: {DriverKeyType}, Duration: {DriverKey}";
        }
    }
}
