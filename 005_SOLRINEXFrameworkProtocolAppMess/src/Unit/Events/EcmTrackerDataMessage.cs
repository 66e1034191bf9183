using System;
using System.Xml.Serialization;

using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events;
using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto;

namespace SOLRINEX.Framework.Protocol.App.Messages.Unit.Events
{
    /// <summary>
    /// This is the message that MG sends to the server to notify it of an ecm data.
    /// </summary>
    /// <see cref="IEcmDataMessage" />
    /// <see cref="IUnitMessage" />
    /// <see cref="IMessage" />
    /// <see cref="IBaseMessage" />
    public class EcmTrackerDataMessage : BaseEventProtoMessage, IEcmDataMessage
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="EcmTrackerDataMessage"/> class.
        /// </summary>
        public EcmTrackerDataMessage()
            : base(UnitEventsCategoryMessages.Messages.EcmTrackerData)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EcmTrackerDataMessage" /> class.
        /// </summary>
        /// <param name="data">The ecm data.</param>
        public EcmTrackerDataMessage(EcmDataData data)
            : base(UnitEventsCategoryMessages.Messages.EcmTrackerData, data)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EcmTrackerDataMessage"/> class.
        /// </summary>
        /// <param name="buffer">The buffer.</param>
        public EcmTrackerDataMessage(Byte[] buffer)
            : base(UnitEventsCategoryMessages.Messages.EcmTrackerData, buffer)
        {
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the ecm data object.
        /// </summary>
        public new EcmDataData Data
        {
            // The "as" cast gives null instead of throwing when the stored data is not
            // EcmDataData.
            get { return base.Data as EcmDataData; }
        }
        #endregion
  }
}
