using System;
using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events;
using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto;
using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto.Interface;

namespace SOLRINEX.Framework.Protocol.App.Messages.Unit.Events
{
    /// <summary>
    /// PostedSpeedExtendedMessage, An event message that represents the unit entering a
    /// speeLimit violation in speed area
    /// </summary>
    public class PostedSpeedExtendedMessage : BaseEventProtoMessage, IPostedSpeedExtendedMessage
    {
        /// <summary>
        /// Five-second speed event duration; it is never read within this class.
        /// </summary>
        static readonly TimeSpan MinimumSpeedEventDuration = TimeSpan.FromSeconds(5);

        /// <summary>
        /// Default constructor
        /// </summary>
        public PostedSpeedExtendedMessage()
            : base(UnitEventsCategoryMessages.Messages.PostedSpeedExtended)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="data">The data associated with this event type</param>
        public PostedSpeedExtendedMessage(IPostedSpeedExtendedData data)
            : base(UnitEventsCategoryMessages.Messages.PostedSpeedExtended, (UnitSessionData)data)
        {
        }

        /// <summary>
        /// Constructor. Used to build the object form a buffer
        /// </summary>
        /// <param name="buffer"></param>
        public PostedSpeedExtendedMessage(byte[] buffer)
            : base(UnitEventsCategoryMessages.Messages.PostedSpeedExtended, buffer)
        {
        }

        #region IPostedSpeedExtendedMessage Members

        public IPostedSpeedExtendedData Data
        {
            get { return (IPostedSpeedExtendedData)base.Data; }
        }

        #endregion // IPostedSpeedExtendedMessage Members
    }
}
