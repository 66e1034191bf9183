/*
 * Serializable idling status record that adds only a duration and an idling serial number to
 * UnitSessionData, with no status byte and no location.
 */
using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto.Interface;
using SOLRINEX.Framework.Protocol.Base.Protobuf;

namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto
{
    [ProtoContract(59)]
    public class LiveIdlingStatusData : UnitSessionData, ILiveIdlingStatusData
    {
        public LiveIdlingStatusData()
        {
        }

        /// <summary>
        /// base(data) copies the session fields, and only the two idling counters are copied here.
        /// </summary>
        public LiveIdlingStatusData(ILiveIdlingStatusData data)
            : base(data)
        {
            EventDuration = data.EventDuration;
            IdlingSerialNumber = data.IdlingSerialNumber;
        }

        [ProtoMember(1)]
        public ushort EventDuration { get; set; }

        [ProtoMember(2)]
        public ushort IdlingSerialNumber { get; set; }

        /// <summary>
        /// Appends both counters to the base class text.
        /// </summary>
        public override string ToString()
        {
            return $"{base.ToString()}, EventDuration: {EventDuration}, IdlingSerialNumber: {IdlingSerialNumber}";
        }
    }
}
