/*
 * Shared base for idling data: a 16-bit duration and a 16-bit idling serial number on top of unit
 * session data.
 */
using SOLRINEX.Framework.Protocol.App.Interface.Messages.Proto;

namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto.Interface
{
    public interface ILiveIdlingDataBase : IUnitSessionData
    {
        ushort EventDuration { get; set; }
        ushort IdlingSerialNumber { get; set; }
    }
}
