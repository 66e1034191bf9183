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
    /// This message is sent from the mobile unit to the server to notify it of the attempt to log in with wrong driver id.
    /// </summary>
    /// <see cref="IWrongDriverKeyMessage"/>
    /// <see cref="IUnitSessionMessage"/>
    /// <see cref="IUnitMessage"/>
    /// <see cref="IMessage"/>
    /// <see cref="IBaseMessage"/>
    /// <seealso cref="System.Xml.Serialization.IXmlSerializable" />
    public class WrongDriverKeyMessage : BaseUnitSessionMessage, IWrongDriverKeyMessage
    {
        #region Constructors           

        /// <summary>
        /// Initializes a new instance of the <see cref="WrongDriverKeyMessage"/> class.
        /// </summary>
        public WrongDriverKeyMessage()
            : this(DateTime.UtcNow, DateTime.UtcNow, 0, AppMessagesDefinitions.MessageUnitFWVersions.FirstVersion, 0, 0, new GPSInfo(), 0, DriverKeyType.Unknown, null, null)
        {
        }

        /// <summary>
        /// Names the XML element that carries the driver-key attributes.
        /// </summary>
        private readonly string NAME = ((IMessageInfo)UnitEventsCategoryMessages.Messages.WrongDriverKeyMessage).Name;

        /// <summary>
        /// Initializes a new instance of the <see><cref>WrongDriverKeyMessage</cref></see> class.
        /// </summary>
        /// <param name="dtMsgTime">Timestamp of GPS from the unit.</param>
        /// <param name="dtRcvTime">Time at which the server received the message.</param>
        /// <param name="uiUnitId">Serial number of unit.</param>
        /// <param name="unitFWVersion">and protocol version</param>
        /// <param name="tripId">Unique ID of this trip.</param>
        /// <param name="unitSessionSN">Message sequence number.</param>
        /// <param name="gps">GPS of the user.</param>
        /// <param name="uDriverDbVersion">Driver Db version that unit used for checkout.</param>
        /// <param name="eDriverKeyType">Driver key type that was used to login (card,finger,code...)</param>
        /// <param name="wrongDriverKeyCode">The wrong code that was used to login</param>
        /// <param name="correlationId">The correlation id</param>
        public WrongDriverKeyMessage(DateTime dtMsgTime, DateTime dtRcvTime, uint uiUnitId, int unitFWVersion, long tripId, int unitSessionSN, 
            IGPSInfo gps, UInt16 uDriverDbVersion, DriverKeyType eDriverKeyType, string wrongDriverKeyCode, string correlationId)
            : base(UnitEventsCategoryMessages.Messages.WrongDriverKeyMessage, dtMsgTime, dtRcvTime, uiUnitId, unitFWVersion, tripId, unitSessionSN)
        {
            // Fields are added in the order they occupy in the byte buffer, and the buffer
            // constructor must keep the same order.
            AddField(new MessageFieldGPS(AppMessagesDefinitions.Fields.GPS.Name, gps));
            AddField(new MessageFieldUShort(AppMessagesDefinitions.Fields.DriversDbVersion.Name, uDriverDbVersion));
            AddField(new MessageFieldByte(AppMessagesDefinitions.Fields.DriverKeyType.Name, (Byte)eDriverKeyType));
            // The key is held in a field with a fixed size taken from the DriverKey definition.
            AddField(new MessageFieldString(AppMessagesDefinitions.Fields.DriverKey, wrongDriverKeyCode));
            // The correlation id is a string field with no size given. A null id is turned into an
            // empty string before it is stored.
            AddField(new MessageFieldString(AppMessagesDefinitions.Fields.CorrelationId, correlationId ?? string.Empty));
            
            // The buffer is built right away, so a new message can be sent without any further
            // step.
            FieldsToBuffer();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WrongDriverKeyMessage"/> class from the received buffer.
        /// </summary>
        /// <param name="buffer">Received message buffer.</param>
        public WrongDriverKeyMessage(Byte[] buffer)
            : base(UnitEventsCategoryMessages.Messages.WrongDriverKeyMessage, buffer)
        {
            // The GPS starts as null and the key type as Unknown, and both are then replaced by
            // BufferToFields.
            AddField(new MessageFieldGPS(AppMessagesDefinitions.Fields.GPS.Name, null));
            AddField(new MessageFieldUShort(AppMessagesDefinitions.Fields.DriversDbVersion.Name));
            AddField(new MessageFieldByte(AppMessagesDefinitions.Fields.DriverKeyType.Name, (Byte)DriverKeyType.Unknown));
            AddField(new MessageFieldString(AppMessagesDefinitions.Fields.DriverKey, AppMessagesDefinitions.Fields.DriverKey.Size));
            // This field is added last, so it is read from the buffer after the key.
            AddField(new MessageFieldString(AppMessagesDefinitions.Fields.CorrelationId));

            // This must run after every field is added, because the conversion fills the fields in
            // the order they were added.
            BufferToFields();
            
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the correlation identifier.
        /// </summary>
        /// <value>
        /// The correlation id.
        /// </value>
        public string CorrelationId
        {
            // The "?." turns a missing value into null instead of throwing.
            get { return this[AppMessagesDefinitions.Fields.CorrelationId.Name].GetValue()?.ToString(); }
            // This is the only public setter in this class, so callers can set the correlation id
            // after the message is built.
            set { ((MessageFieldString)this[AppMessagesDefinitions.Fields.CorrelationId.Name]).SetValue(value, false); }
        }

        /// <summary>
        /// Gets the GPS.
        /// </summary>
        public IGPSInfo GPS
        {
            get { return (IGPSInfo)this[AppMessagesDefinitions.Fields.GPS.Name].GetValue(); }
            private set { ((MessageFieldGPS)this[AppMessagesDefinitions.Fields.GPS.Name]).SetValue(value); }
        }

        /// <summary>
        /// Gets version of the Driver DB that unit used for checkout of the Driver.
        /// </summary>
        public UInt16 DriversDbVersion
        {
            // The version is an unsigned 16-bit number, from 0 to 65535.
            get { return (UInt16)this[AppMessagesDefinitions.Fields.DriversDbVersion.Name].GetValue(); }
            private set { ((MessageFieldUShort)this[AppMessagesDefinitions.Fields.DriversDbVersion.Name]).SetValue((UInt16)value); }
        }

        /// <summary>
        /// Gets the driver key type.
        /// </summary>
        /// <value>
        /// The wrong key type.
        /// </value>
        public DriverKeyType DriverKeyType
        {
            get { return (DriverKeyType) this[AppMessagesDefinitions.Fields.DriverKeyType.Name].GetValue(); }
            private set { ((MessageFieldByte)this[AppMessagesDefinitions.Fields.DriverKeyType.Name]).SetValue((byte)value); }
        }

        /// <summary>
        /// Gets the wrong driver key code.
        /// </summary>
        /// <value>
        /// The wrong driver key.
        /// </value>
        public String WrongDriverKeyCode
        {
            get { return (String) this[AppMessagesDefinitions.Fields.DriverKey.Name].GetValue(); }
            private set { ((MessageFieldString)this[AppMessagesDefinitions.Fields.DriverKey.Name]).SetValue((String)value, false); }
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
            // UInt16.Parse throws when the attribute is missing or the number is above 65535.
            DriversDbVersion = UInt16.Parse(reader.GetAttribute(AppMessagesDefinitions.Fields.DriversDbVersion.Name));
            DriverKeyType = (DriverKeyType)reader.ReadAttributeAsEnum(AppMessagesDefinitions.Fields.DriverKeyType.Name, typeof(DriverKeyType));
            // GetAttribute returns null for a missing attribute, and that null goes straight into
            // the key field.
            WrongDriverKeyCode = reader.GetAttribute(AppMessagesDefinitions.Fields.DriverKey.Name);
            // A missing correlation attribute becomes an empty string, the same as in the typed
            // constructor.
            CorrelationId = reader.GetAttribute(AppMessagesDefinitions.Fields.CorrelationId.Name) ?? string.Empty;

            // The reader moves on to the GPS child, which WriteXml puts inside the message
            // element.
            reader.ReadToElement(AppMessagesDefinitions.Fields.GPS.Name);
            GPSInfo g = new GPSInfo();
            g.ReadXml(reader);
            GPS = g;
            
            // The buffer is rebuilt so it matches the values read from XML.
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
            writer.WriteAttributeString(AppMessagesDefinitions.Fields.DriversDbVersion.Name, DriversDbVersion.ToString());
            writer.WriteAttributeEnum(AppMessagesDefinitions.Fields.DriverKeyType.Name, DriverKeyType);
            writer.WriteAttributeString(AppMessagesDefinitions.Fields.DriverKey.Name, WrongDriverKeyCode);
            writer.WriteAttributeString(AppMessagesDefinitions.Fields.CorrelationId.Name, CorrelationId ?? string.Empty);

            writer.WriteStartElement(AppMessagesDefinitions.Fields.GPS.Name);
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
            AppMessagesDefinitions.Fields.DriversDbVersion.Name, DriversDbVersion,
            AppMessagesDefinitions.Fields.DriverKeyType.Name, DriverKeyType,
            AppMessagesDefinitions.Fields.DriverKey.Name, WrongDriverKeyCode,
            AppMessagesDefinitions.Fields.CorrelationId.Name, CorrelationId);
        }

        #endregion
    }
}
