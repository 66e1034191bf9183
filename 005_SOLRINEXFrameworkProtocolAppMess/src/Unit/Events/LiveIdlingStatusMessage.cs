using System;

using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events;
using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto;
using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto.Interface;
using SOLRINEX.Framework.Protocol.App.Message;
using SOLRINEX.Framework.Protocol.App.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Message;
using SOLRINEX.Framework.Protocol.Base.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;

namespace SOLRINEX.Framework.Protocol.App.Messages.Unit.Events
{
    /// <summary>
    /// This is the message that Unit sends to the server to notify it whether engine r.p.m is in live idling state.
    /// </summary>
    /// <see cref="ILiveIdlingStatusMessage" />
    /// <see cref="IUnitTripMessage" />
    /// <see cref="IUnitMessage" />
    /// <see cref="IMessage" />
    /// <see cref="IBaseMessage" />
    public class LiveIdlingStatusMessage : BaseEventProtoMessage, ILiveIdlingStatusMessage
    {
        #region Constructors 

        /// <summary>
        /// Initializes a new instance of the <see cref="LiveIdlingStatusMessage"/> class.
        /// </summary>
        public LiveIdlingStatusMessage()
            : base(UnitEventsCategoryMessages.Messages.LiveIdlingStatus)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="LiveIdlingStatusMessage" /> class.
        /// </summary>
        /// <param name="data">The live idling status data.</param>
        public LiveIdlingStatusMessage(ILiveIdlingStatusData data)
            : base(UnitEventsCategoryMessages.Messages.LiveIdlingStatus, (UnitSessionData)data)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="LiveIdlingStatusMessage"/> class.
        /// </summary>
        /// <param name="buffer">The buffer.</param>
        public LiveIdlingStatusMessage(Byte[] buffer)
            : base(UnitEventsCategoryMessages.Messages.LiveIdlingStatus, buffer)
        { }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the state of the live idling object.
        /// </summary>
        public new ILiveIdlingStatusData Data
        {
            // A direct cast, so this throws when the stored data does not implement
            // ILiveIdlingStatusData.
            get { return (ILiveIdlingStatusData)base.Data; }
        }
        
        #endregion
    }
}
