using System;
using System.Xml;
using System.Xml.Serialization;

using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events;
using SOLRINEX.Framework.Protocol.App.Message;
using SOLRINEX.Framework.Protocol.App.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Message;
using SOLRINEX.Framework.Protocol.Base.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using AppMessagesDefinitions = SOLRINEX.Framework.Protocol.App.Message;

namespace SOLRINEX.Framework.Protocol.App.Messages.Unit.Events
{
    /// <summary>
    /// This message is sent from the mobile unit to the server to notify it of approval status.
    /// </summary>
    /// <see cref="IApprovalStatusMessage"/>
    /// <seealso cref="System.Xml.Serialization.IXmlSerializable" />
    public class ApprovalStatusMessage : BaseUnitSessionMessage, IApprovalStatusMessage
    {
        #region Constructors           

        /// <summary>
        /// Initializes a new instance of the <see cref="ApprovalStatusMessage"/> class.
        /// </summary>
        public ApprovalStatusMessage()
            : this(DateTime.UtcNow, DateTime.UtcNow, 0, AppMessagesDefinitions.MessageUnitFWVersions.FirstVersion, 0, 0, 0)
        {
        }

        /// <summary>
        /// Names the XML element that carries the approval status attribute.
        /// </summary>
        private readonly string NAME = ((IMessageInfo)UnitEventsCategoryMessages.Messages.ApprovalStatus).Name;

        /// <summary>
        /// Initializes a new instance of the <see><cref>ApprovalStatusMessage</cref></see> class.
        /// </summary>
        /// <param name="dtMsgTime">Timestamp of DevicePosition entries.</param>
        /// <param name="dtRcvTime">Time at which the server received the message.</param>
        /// <param name="uiUnitId">Serial number of unit.</param>
        /// <param name="unitFWVersion">and protocol version</param>
        /// <param name="tripId">Unique ID of this trip.</param>
        /// <param name="unitSessionSN">Message sequence number.</param>
        /// <param name="eApprovalStatus">Approval status</param>
        public ApprovalStatusMessage(DateTime dtMsgTime, DateTime dtRcvTime, uint uiUnitId, int unitFWVersion, long tripId, int unitSessionSN, ApprovalStatus eApprovalStatus)
            : base(UnitEventsCategoryMessages.Messages.ApprovalStatus, dtMsgTime, dtRcvTime, uiUnitId, unitFWVersion, tripId, unitSessionSN)
        {
            // The status travels as a single byte, so every ApprovalStatus value has to fit in 0
            // to 255.
            AddField(new MessageFieldByte(AppMessagesDefinitions.Fields.ApprovalStatus.Name, (Byte)eApprovalStatus));

            // The buffer is built right away, so a new message can be sent without any further
            // step.
            FieldsToBuffer();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ApprovalStatusMessage"/> class from the received buffer.
        /// </summary>
        /// <param name="byarrBuffer">Received message buffer.</param>
        public ApprovalStatusMessage(Byte[] byarrBuffer)
            : base(UnitEventsCategoryMessages.Messages.ApprovalStatus, byarrBuffer)
        {
            // Approved is only the initial value. BufferToFields on the next line overwrites it
            // with the received byte.
            AddField(new MessageFieldByte(AppMessagesDefinitions.Fields.ApprovalStatus.Name, (Byte)ApprovalStatus.Approved));

            // This must run after the field is added, because the conversion needs the field to
            // exist first.
            BufferToFields();

        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the approval status.
        /// </summary>
        public ApprovalStatus ApprovalStatus
        {
            // A byte that matches no enum member still converts, and then shows up as its number.
            get { return (ApprovalStatus)this[AppMessagesDefinitions.Fields.ApprovalStatus.Name].GetValue(); }
            private set { ((MessageFieldByte)this[AppMessagesDefinitions.Fields.ApprovalStatus.Name]).SetValue((Byte)value); }
        }
        #endregion        

        #region IXmlSerializable Members

        /// <summary>
        /// Generates an object from its XML representation.
        /// </summary>
        /// <param name="reader">The <see cref="XmlReader"/> stream from which the object is deserialized.</param>
        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);

            reader.ReadToElement(NAME);

            // This method follows the same order as WriteXml: first the base content, then the
            // NAME element with the status attribute.
            ApprovalStatus = (ApprovalStatus)reader.ReadAttributeAsEnum(AppMessagesDefinitions.Fields.ApprovalStatus.Name, typeof(ApprovalStatus));
            
            // The buffer is rebuilt so it matches the status read from XML.
            FieldsToBuffer();
        }

        /// <summary>
        /// Converts an object into its XML representation.
        /// </summary>
        /// <param name="writer">The <see cref="XmlWriter"/> stream to which the object is serialized.</param>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);

            writer.WriteStartElement(NAME);          
            writer.WriteAttributeEnum(AppMessagesDefinitions.Fields.ApprovalStatus.Name, ApprovalStatus);           
            writer.WriteEndElement();

        }
        #endregion

        #region Inherited method
        /// <summary>
        /// Returns a <see cref="string" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="string" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            return string.Format("{0}, {1}: {2}", base.ToString(),
            AppMessagesDefinitions.Fields.ApprovalStatus.Name, ApprovalStatus);
        }

        #endregion
    }
}
