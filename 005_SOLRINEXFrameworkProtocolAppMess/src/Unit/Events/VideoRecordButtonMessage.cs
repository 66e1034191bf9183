/*
 * Defines the message for a pressed video record button. It declares no fields and no XML handling
 * of its own: every constructor passes only the message type, plus data or a raw buffer, to the
 * proto event base, which holds the payload.
 */
using System.Xml.Serialization;
using SOLRINEX.Framework.Protocol.App.Message;
using SOLRINEX.Framework.Protocol.App.Message.Field;
using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events;
using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto.Interface;
using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto;

using SOLRINEX.Framework.Protocol.Base.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Message;

namespace SOLRINEX.Framework.Protocol.App.Messages.Unit.Events
{
    /// <summary>
    /// Unit Video Event message
    /// </summary>
    public class VideoRecordButtonMessage : BaseEventProtoMessage, IVideoRecordButtonMessage
    {

        public VideoRecordButtonMessage()
            :base(UnitEventsCategoryMessages.Messages.VideoRecordButtonPressed)
            {

            }

        /// <summary>
        /// The explicit cast means the data passed in must actually be a UnitSessionData or a
        /// subclass; otherwise it throws InvalidCastException.
        /// </summary>
        public VideoRecordButtonMessage(IVideoRecordData data)
            : base(UnitEventsCategoryMessages.Messages.VideoRecordButtonPressed, (UnitSessionData)data)
        {
        }

        public VideoRecordButtonMessage(byte[] buffer)
            : base(UnitEventsCategoryMessages.Messages.VideoRecordButtonPressed, buffer)
        {
        }

        /// <summary>
        /// Exposes the base payload through the video-specific interface; the cast throws if the
        /// stored data does not implement IVideoRecordData.
        /// </summary>
        public IVideoRecordData Data
        {
            get { return (IVideoRecordData) base.Data; }}
        }
}
