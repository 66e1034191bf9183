/*
 * Serializable idling event record that adds a duration, an idling serial number, a status byte
 * and a location to UnitSessionData. Each added property carries a ProtoMember number that marks
 * it for serialization. The parameterless constructor leaves every field at its default. The
 * copying constructor builds an instance from any ILiveIdlingData.
 */
using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto.Interface;
using SOLRINEX.Framework.Protocol.Base.Protobuf;

namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto
{
    [ProtoContract(58)]
    public class LiveIdlingData : UnitSessionData, ILiveIdlingData
    {
        public LiveIdlingData()
        {
        }

        /// <summary>
        /// base(data) copies the session fields first, then the four idling fields are copied here;
        /// Location is assigned by reference, so both objects share one LocationInfo.
        /// </summary>
        public LiveIdlingData(ILiveIdlingData data)
            : base(data)
        {
            EventDuration = data.EventDuration;
            IdlingSerialNumber = data.IdlingSerialNumber;
            LiveIdlingStatus = data.LiveIdlingStatus;
            Location = data.Location;            
        }

        [ProtoMember(1)]
        public ushort EventDuration { get; set; }

        [ProtoMember(2)]
        public ushort IdlingSerialNumber { get; set; }

        [ProtoMember(3)]
        public byte LiveIdlingStatus { get; set; }

        [ProtoMember(4)]
        public LocationInfo Location { get; set; }

        /// <summary>
        /// Appends the idling fields to the base text; a null Location prints as an empty value.
        /// </summary>
        public override string ToString()
        {
            return $"{base.ToString()}, EventDuration: {EventDuration}, IdlingSerialNumber: {IdlingSerialNumber}, LiveIdlingStatus: {LiveIdlingStatus}, Location: {Location}";
        }
    }
}
