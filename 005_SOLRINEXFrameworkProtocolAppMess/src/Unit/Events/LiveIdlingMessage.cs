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
    /// This is the message that Unit sends to the server to notify it that the vehicle engine r.p.m exceeded minimum live idling threshold.
    /// </summary>
    /// <see cref="ILiveIdlingMessage" />
    /// <see cref="IUnitTripMessage" />
    /// <see cref="IUnitMessage" />
    /// <see cref="IMessage" />
    /// <see cref="IBaseMessage" />
    public class LiveIdlingMessage : BaseEventProtoMessage, ILiveIdlingMessage
    {
        #region Constructors 

        /// <summary>
        /// Initializes a new instance of the <see cref="LiveIdlingMessage"/> class.
        /// </summary>
        public LiveIdlingMessage()
            : base(UnitEventsCategoryMessages.Messages.LiveIdling)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="LiveIdlingMessage" /> class.
        /// </summary>
        /// <param name="data">The live idling data.</param>
        public LiveIdlingMessage(ILiveIdlingData data)
            : base(UnitEventsCategoryMessages.Messages.LiveIdling, (UnitSessionData)data)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="LiveIdlingMessage"/> class.
        /// </summary>
        /// <param name="buffer">The buffer.</param>
        public LiveIdlingMessage(Byte[] buffer)
            : base(UnitEventsCategoryMessages.Messages.LiveIdling, buffer)
        { }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the state of the live idling object.
        /// </summary>
        public new ILiveIdlingData Data
        {
            // A direct cast, so this throws when the stored data does not implement
            // ILiveIdlingData, rather than returning null.
            get { return (ILiveIdlingData)base.Data; }
        }
      
        #endregion
    }
}
