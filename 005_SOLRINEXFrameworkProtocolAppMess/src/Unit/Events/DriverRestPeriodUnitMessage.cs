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
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using AppMessagesDefinitions = SOLRINEX.Framework.Protocol.App.Message;

namespace SOLRINEX.Framework.Protocol.App.Messages.Unit.Events
{
    /// <summary>
    /// This message is sent from the mobile unit to the server when the driver needs to rest for a number of seconds OR at a specified date/time.
    /// The timer will be (re)started on the mobile unit on a rest policy defined in the platform, 
    /// when this timer expires the driver will be notified with the indication to take a rest after which the driver will need to start a rest period
    /// </summary>
    /// <see cref="SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.IDriverRestPeriodUnitMessage"/>
    /// <see cref="IUnitMessage"/>
    /// <see cref="IMessage"/>
    /// <see cref="IBaseMessage"/>
    /// <seealso cref="System.Xml.Serialization.IXmlSerializable" />
    public class DriverRestPeriodUnitMessage : BaseUnitTripMessage, IDriverRestPeriodUnitMessage
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="DriverRestPeriodUnitMessage"/> class.
        /// </summary>
        public DriverRestPeriodUnitMessage()
            : this(DateTime.UtcNow, DateTime.UtcNow, 0, -1, 0, 0, new GPSInfo(), 0, 0, 0)
        {
        }

        /// <summary>
        /// Resolved once per instance from the message catalogue; it names the XML element that
        /// carries this message's own attributes, after the elements written by the base class.
        /// </summary>
        private readonly string NAME = ((IMessageInfo)UnitEventsCategoryMessages.Messages.DriverRestPeriodUnitMessage).Name;

        /// <summary>
        /// Initializes a new instance of the <see cref="DriverRestPeriodUnitMessage"/> class.
        /// </summary>
        /// <param name="dtMsgTime">The message time.</param>
        /// <param name="dtRcvTime">The message reception time.</param>
        /// <param name="uiUnitId">The unit identifier.</param>
        /// <param name="unitFWVersion">FW version of the unit</param>
        /// <param name="tripId">The trip identifier.</param>
        /// <param name="unitSessionSN">The unit session serial number.</param>
        /// <param name="gps">The GPS information.</param>
        /// <param name="restPeriodPolicyInMin">The rest period policy in min.</param>
        /// <param name="driverRestPeriodInMin">The driver rest period in min.</param>
        public DriverRestPeriodUnitMessage(DateTime dtMsgTime, DateTime dtRcvTime, uint uiUnitId, int unitFWVersion, long tripId, int unitSessionSN, 
            IGPSInfo gps, Int16 restPeriodPolicyInMin, Int16 driverRestPeriodInMin, int previousUnitSessionSN)
            : base(UnitEventsCategoryMessages.Messages.DriverRestPeriodUnitMessage, dtMsgTime, dtRcvTime, uiUnitId, unitFWVersion, tripId)
        {
            // Fields are added in the order they occupy in the byte buffer, so this order must
            // match the order used by the buffer constructor below.
            AddField(new MessageFieldInt(AppMessagesDefinitions.Fields.UnitSessionSN.Name, unitSessionSN));
            AddField(new MessageFieldGPS(AppMessagesDefinitions.Fields.GPS.Name, gps));
            // The two rest-period fields are created without a value and filled through the
            // property setters further down.
            AddField(new MessageFieldShort(AppMessagesDefinitions.Fields.RestPeriodPolicyInMin.Name));
            AddField(new MessageFieldShort(AppMessagesDefinitions.Fields.DriverRestPeriodInMin.Name));
            AddField(new MessageFieldInt(AppMessagesDefinitions.Fields.PreviousUnitSessionSN.Name, previousUnitSessionSN));

            // The default constructor passes -1 as the firmware version and zeros for every other
            // number, so an empty message reads back as zero minutes for both periods.
            RestPeriodPolicyInMin = restPeriodPolicyInMin;
            DriverRestPeriodInMin = driverRestPeriodInMin;

            FieldsToBuffer();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DriverRestPeriodUnitMessage"/> class.
        /// </summary>
        /// <param name="buffer">The buffer.</param>
        public DriverRestPeriodUnitMessage(Byte[] buffer)
            : base(UnitEventsCategoryMessages.Messages.DriverRestPeriodUnitMessage, buffer)
        {
            // Same field order as the typed constructor; BufferToFields then fills them.
            AddField(new MessageFieldInt(AppMessagesDefinitions.Fields.UnitSessionSN.Name, 0));
            AddField(new MessageFieldGPS(AppMessagesDefinitions.Fields.GPS.Name, null));
            AddField(new MessageFieldShort(AppMessagesDefinitions.Fields.RestPeriodPolicyInMin.Name));
            AddField(new MessageFieldShort(AppMessagesDefinitions.Fields.DriverRestPeriodInMin.Name));
            AddField(new MessageFieldInt(AppMessagesDefinitions.Fields.PreviousUnitSessionSN.Name, 0));

            BufferToFields();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the unit session serial number.
        /// </summary>
        /// <value>
        /// The unit session serial number.
        /// </value>
        public int UnitSessionSN
        {
            // The cast unboxes the stored value, so it only works while the field under this name
            // holds an int.
            get { return (int)this[AppMessagesDefinitions.Fields.UnitSessionSN.Name].GetValue(); }
            private set { ((MessageFieldInt)this[AppMessagesDefinitions.Fields.UnitSessionSN.Name]).SetValue(value); }
        }


        /// <summary>
        /// Gets the previous unit session serial number.
        /// </summary>
        /// <value>
        /// The previous unit session serial number.
        /// </value>
        public int PreviousUnitSessionSN
        {
            get { return (int)this[AppMessagesDefinitions.Fields.PreviousUnitSessionSN.Name].GetValue(); }
            private set { ((MessageFieldInt)this[AppMessagesDefinitions.Fields.PreviousUnitSessionSN.Name]).SetValue(value); }
        }

        /// <summary>
        /// Gets the GPS.
        /// </summary>
        /// <value>
        /// The GPS.
        /// </value>
        public IGPSInfo GPS
        {
            get { return (IGPSInfo)this[AppMessagesDefinitions.Fields.GPS.Name].GetValue(); }
            private set { ((MessageFieldGPS)this[AppMessagesDefinitions.Fields.GPS.Name]).SetValue(value); }
        }

        /// <summary>
        /// Gets the driver rest policy in minutes.
        /// </summary>
        /// <value>
        /// The driver rest policy in minutes.
        /// </value>
        public Int16 RestPeriodPolicyInMin
        {
            // The value is stored as a short, so minutes range from -32768 to 32767.
            get { return (Int16)this[AppMessagesDefinitions.Fields.RestPeriodPolicyInMin.Name].GetValue(); }
            private set { ((MessageFieldShort)this[AppMessagesDefinitions.Fields.RestPeriodPolicyInMin.Name]).SetValue(value); }
        }

        /// <summary>
        /// Gets the actual driver rest time in minutes.
        /// </summary>
        /// <value>
        /// The driver rest time in minutes.
        /// </value>
        public Int16 DriverRestPeriodInMin
        {
            get { return (Int16)this[AppMessagesDefinitions.Fields.DriverRestPeriodInMin.Name].GetValue(); }
            private set { ((MessageFieldShort)this[AppMessagesDefinitions.Fields.DriverRestPeriodInMin.Name]).SetValue(value); }
        }
        #endregion
      
        #region IXmlSerializable Members

        /// <summary>
        /// Generates an object from its XML representation.
        /// </summary>
        /// <param name="reader">The <see cref="XmlReader"/> stream from which the object is deserialized.</param>
        public override void ReadXml(XmlReader reader)
        {
            // The base class reads its own elements first, and this method then moves forward to
            // this message's element. Swapping the two steps would leave the reader past the data
            // it needs.
            base.ReadXml(reader);
            
            reader.ReadToElement(NAME);
            // Int32.Parse and Int16.Parse throw when an attribute is missing or out of range. For
            // example, a rest period of "40000" does not fit a short and makes Int16.Parse fail.
            UnitSessionSN = Int32.Parse(reader.GetAttribute(AppMessagesDefinitions.Fields.UnitSessionSN.Name));
            PreviousUnitSessionSN = Int32.Parse(reader.GetAttribute(AppMessagesDefinitions.Fields.PreviousUnitSessionSN.Name));
            RestPeriodPolicyInMin = Int16.Parse(reader.GetAttribute(AppMessagesDefinitions.Fields.RestPeriodPolicyInMin.Name));
            DriverRestPeriodInMin = Int16.Parse(reader.GetAttribute(AppMessagesDefinitions.Fields.DriverRestPeriodInMin.Name));

            // The GPS element is a child of the message element, so it is read only after the
            // attributes of the message element.
            reader.ReadToElement(AppMessagesDefinitions.Fields.GPS.Name);
            GPSInfo g = new GPSInfo();
            g.ReadXml(reader);
            GPS = g;
            // The values are copied back into the byte buffer, so the buffer matches what was read
            // from XML.
            FieldsToBuffer();
        }

        /// <summary>
        /// Converts an object into its XML representation.
        /// </summary>
        /// <param name="writer">The <see cref="XmlWriter"/> stream to which the object is serialized.</param>
        public override void WriteXml(XmlWriter writer)
        {
            // The write order mirrors ReadXml: base content, then this element with its
            // attributes, then the GPS child.
            base.WriteXml(writer);

            writer.WriteStartElement(NAME);
            writer.WriteAttributeString(AppMessagesDefinitions.Fields.UnitSessionSN.Name, UnitSessionSN.ToString());
            writer.WriteAttributeString(AppMessagesDefinitions.Fields.PreviousUnitSessionSN.Name, PreviousUnitSessionSN.ToString());
            writer.WriteAttributeString(AppMessagesDefinitions.Fields.RestPeriodPolicyInMin.Name, RestPeriodPolicyInMin.ToString());
            writer.WriteAttributeString(AppMessagesDefinitions.Fields.DriverRestPeriodInMin.Name, DriverRestPeriodInMin.ToString());


            writer.WriteStartElement(AppMessagesDefinitions.Fields.GPS.Name);
            // GPS is only null for a message built from a buffer whose fields were never filled,
            // and calling WriteXml on it would throw.
            GPS.WriteXml(writer);
            writer.WriteEndElement();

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
            // The GPS is left out of the text form.
            return string.Format("{0}, {1}: {2}, {3}: {4}, {5}: {6}, {7}: {8}", base.ToString(),
            AppMessagesDefinitions.Fields.UnitSessionSN.Name, UnitSessionSN,
            AppMessagesDefinitions.Fields.PreviousUnitSessionSN.Name, PreviousUnitSessionSN,
            AppMessagesDefinitions.Fields.RestPeriodPolicyInMin.Name, RestPeriodPolicyInMin,
            AppMessagesDefinitions.Fields.DriverRestPeriodInMin.Name, DriverRestPeriodInMin);
        }

        #endregion
    }
}
